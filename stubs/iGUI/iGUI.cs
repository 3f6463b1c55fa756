// Stand-in for the iGUI library: elements are components on GameObjects named after the menu's fields.
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : MonoBehaviour
	{
		public GUIContent label = new GUIContent();
		public bool ignoreClicks;

		public void setEnabled(bool value) { enabled = value; }

		// Drawn when it and every element above it are enabled.
		public bool shown
		{
			get
			{
				Transform parent = transform.parent;
				iGUIElement above = parent ? parent.GetComponent<iGUIElement>() : null;
				return enabled && (!above || above.shown);
			}
		}
	}

	public class iGUIButton : iGUIElement
	{
		// A press calls NAME_Click(button) on the scripts of the GUI's root.
		public void Click()
		{
			foreach (MonoBehaviour script in transform.root.gameObject.GetComponents<MonoBehaviour>())
			{
				System.Reflection.MethodInfo handler = script.GetType().GetMethod(name + "_Click");
				if (handler != null) handler.Invoke(script, new object[] { this });
			}
		}
	}

	public class iGUILabel : iGUIElement { }
	public class iGUIContainer : iGUIElement { }
	public class iGUIImage : iGUIElement { }
	public class iGUIRoot : iGUIElement { }
	public class iGUISwitch : iGUIElement
	{
		public bool value;
		public void Click() { value = !value; }
	}
	public class iGUITextarea : iGUIElement { public string value = ""; }
}
