namespace Pathfinding {
	/// <summary>Number of neighbours a grid node can have</summary>
	public enum NumNeighbours {
		Four,
		Eight
	}
}
