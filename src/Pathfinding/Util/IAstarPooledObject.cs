namespace Pathfinding.Util {
	/// <summary>Simple interface for pooled objects</summary>
	public interface IAstarPooledObject {
		/// <summary>
		/// Called when the object is put into a pool.
		/// Only gets called if it was previously taken out of the pool
		/// </summary>
		void OnEnterPool ();
	}
}
