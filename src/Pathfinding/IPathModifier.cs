using System;

namespace Pathfinding {
	/// <summary>
	/// Interface for something that can modify or override a path.
	///
	/// A PathModifier can currently perform three tasks:\n
	/// \li Modify the list of nodes after a path has been calculated. This allows you to for example insert a pathfinding hack, smooth the path or adjust the ends of the path slightly.
	/// \li Modify the list of vectors after the vector path has been calculated (projected on the nodes to form a simple path) (note that this one runs after all the ApplyOriginal() functions complete).
	/// \li Modify any of the paths passed along to it. This can be used to simulate pathfinding in worst-cases (e.g make all paths real long) or to do some really obscure hacks.
	/// Enabling or disabling modifiers during runtime is perfectly ok (they will not be used until they are enabled again of course).
	/// </summary>
	public interface IPathModifier {
		int Priority {
			get;
			set;
		}
		
		ModifierData input {
			get;
		}
		
		ModifierData output {
			get;
		}
		
		/// <summary>
		/// Called after the path has been calculated.
		/// At this stage the path is still in node form. If you want to edit the list of nodes, this is the preferred place to do it.
		/// Should not change the path if p.error is true.
		/// Note that there is no guarantee that the path has a vectorPath (if it isn't required by other modifiers) at this stage.
		/// The input data to the modifier should be the field p.path (Path.path). The output value should be stored in p.vectorPath.
		/// The reason for this distinction is that you should never modify the input data since when path requests are re-used the input data is cached.
		///
		/// This function may not modify the graph.
		/// </summary>
		void ApplyOriginal (Path p);
		
		/// <summary>
		/// Called after the path has been calculated, but before Modifier.Apply (Path) (the one without any parameters). Useful if you need to modify the input to the Modifier
		/// </summary>
		void PreProcess (Path p);
		
		void Apply (Path p, ModifierData source);
	}
	
	/// <summary>
	/// Used for declaring what data an modifier should use or modify.
	/// For example a modifier with <see cref="input"/> set to (ModifierData.StrictVectorPath | ModifierData.VectorPath) will use as input either the strict vector path, or if that doesn't exist, the non-strict vector path.
	/// </summary>
	[Flags]
	public enum ModifierData {
		All = ~None,
		StrictNodePath = 1 << 0,
		NodePath = 1 << 1,
		Nodes = NodePath | StrictNodePath,
		
		StrictVectorPath = 1 << 2,
		VectorPath = 1 << 3,
		Vector = VectorPath | StrictVectorPath,
		
		Original = 1 << 4,
		
		None = 0
	}
}
