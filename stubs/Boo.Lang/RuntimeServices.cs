// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices): the conversions the game's scripts call.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			foreach (Type type in new[] { value.GetType(), toType })
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
					if ((method.Name == "op_Implicit" || method.Name == "op_Explicit") && method.ReturnType == toType
						&& method.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						return method.Invoke(null, new[] { value });
			return Convert.ChangeType(value, toType);
		}

		public static string op_Addition(string left, int right)
		{
			return left + right;
		}
	}
}
