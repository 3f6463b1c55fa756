namespace Pathfinding {
	/// <summary>Direction of a ray</summary>
	public enum RayDirection {
		Up,
		Down,
		Both
	}
}
