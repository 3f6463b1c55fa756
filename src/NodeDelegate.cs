using Pathfinding;

/// <summary>Delegate for handling nodes</summary>
public delegate void NodeDelegate (GraphNode node);
