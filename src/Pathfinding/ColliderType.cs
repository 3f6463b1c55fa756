namespace Pathfinding {
	/// <summary>Collider types</summary>
	public enum ColliderType {
		/// <summary>A sphere</summary>
		Sphere,
		
		/// <summary>A capsule</summary>
		Capsule,
		
		/// <summary>A ray</summary>
		Ray
	}
}
