namespace Pathfinding {
	/// <summary>Interface for graphs that can be updated during runtime.</summary>
	public interface IUpdatableGraph {
		/// <summary>Updates an area of the graph using the given graph update object.</summary>
		void UpdateArea (GraphUpdateObject o);

		/// <summary>Called from Unity's main thread before a graph update is applied.</summary>
		void UpdateAreaInit (GraphUpdateObject o);

		/// <summary>
		/// Determines how a specified graph update object can be applied on the graph.
		/// See <see cref="GraphUpdateThreading"/>.
		/// </summary>
		GraphUpdateThreading CanUpdateAsync (GraphUpdateObject o);
	}
}
