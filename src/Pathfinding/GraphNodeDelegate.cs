namespace Pathfinding {
	/// <summary>
	/// Generic delegate method.
	/// This can be used to do a standard operation on some data
	/// but the operation can be overriden but passing a custom delegate
	/// </summary>
	public delegate void GraphNodeDelegate (GraphNode node);
	
	/// <summary>
	/// Generic delegate method.
	/// This can be used to do a standard operation on some data
	/// but the operation can be overriden but passing a custom delegate.
	/// The method returns a boolean value, if the method returns false it means that the process was cancelled
	/// and the method should terminate
	/// </summary>
	public delegate bool GraphNodeDelegateCancelable (GraphNode node);
}
