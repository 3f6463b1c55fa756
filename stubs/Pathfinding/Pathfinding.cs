// Stand-in for the A* Pathfinding Project: the Seeker's path runs straight from start to end; the other types are empty.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public class Seeker : MonoBehaviour
	{
		public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
		{
			Path path = new Path { vectorPath = new List<Vector3> { start, end } };
			callback(path);
			return path;
		}
	}

	public class Path
	{
		public List<Vector3> vectorPath;
		public bool error;
	}

	public class GraphNode { }
	public class NavGraph { }
	public class AstarPath { }
	public class Progress { }
	public struct Int3 { }
	public struct GraphHitInfo { }
	public class GraphUpdateObject { }
}
