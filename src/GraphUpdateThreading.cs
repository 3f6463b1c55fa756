/// <summary>Determines where graph updates will be executed</summary>
public enum GraphUpdateThreading {
	/// <summary>All graph updates will be done in Unity's main thread.</summary>
	UnityThread,
	
	/// <summary>Graph updates will be done on a separate thread.</summary>
	SeparateThread,
	
	/// <summary>
	/// Same as SeparateThread except that Pathfinding.IUpdatableGraph.UpdateAreaInit
	/// is called from Unity's main thread before the graph updates are applied to the graphs.
	/// </summary>
	SeparateAndUnityInit
}
