/// <summary>Info to draw for the <see cref="Pathfinding.GraphNode">nodes</see> in the graphs</summary>
public enum GraphDebugMode
{
	/// <summary>Draws the area information for the nodes</summary>
	Areas,
	/// <summary>Draws G score for the nodes</summary>
	G,
	/// <summary>Draws H score for the nodes</summary>
	H,
	/// <summary>Draws F score for the nodes</summary>
	F,
	/// <summary>Draws Penalty for the nodes</summary>
	Penalty,
	/// <summary>Draws the connections between the nodes</summary>
	Connections,
	/// <summary>Draws tags as a single value for the node</summary>
	Tags
}
