namespace Pathfinding {
	/// <summary>Interface for objects that hold navmesh vertex data.</summary>
	public interface INavmeshHolder {
		/// <summary>Position of vertex with the given index.</summary>
		/// <param name="i">The index of the vertex.</param>
		Int3 GetVertex (int i);
		
		/// <summary>Global index of vertex with the given index.</summary>
		/// <param name="index">The index of the vertex.</param>
		int GetVertexArrayIndex (int index);
		
		/// <summary>Gets the coordinates of the tile with the specified index.</summary>
		void GetTileCoordinates (int tileIndex, out int x, out int z);
	}
}
