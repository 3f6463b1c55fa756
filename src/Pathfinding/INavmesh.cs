namespace Pathfinding {
	/// <summary>Interface for graphs that can enumerate their nodes.</summary>
	public interface INavmesh {
		/// <summary>Calls the delegate with all nodes in the graph.</summary>
		void GetNodes (GraphNodeDelegateCancelable del);
	}
}
