/// <summary>Type of heuristic to use</summary>
public enum Heuristic {
	/// <summary>Manhattan distance.</summary>
	Manhattan,
	
	/// <summary>Diagonal Manhattan distance.</summary>
	DiagonalManhattan,
	
	/// <summary>
	/// Euclidean distance.
	/// This is the direct distance between two points,
	/// not taking any obstructions into account.
	/// </summary>
	Euclidean,
	
	/// <summary>Use no heuristic (value zero)</summary>
	None
}
