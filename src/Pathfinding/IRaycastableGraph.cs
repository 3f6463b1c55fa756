/*
 * Four Linecast overloads from start to end, each adding one input: a GraphNode hint, then an out
 * GraphHitInfo, then a List<GraphNode> trace.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	/// <summary>Interface for graphs that support linecasts.</summary>
	public interface IRaycastableGraph {
		bool Linecast (Vector3 start, Vector3 end);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
	}
}
