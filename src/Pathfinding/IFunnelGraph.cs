/*
 * Interface through which a graph fills left and right point lists for a span of a node path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	public interface IFunnelGraph {
		void BuildFunnelCorridor (List<GraphNode> path, int sIndex, int eIndex, List<Vector3> left, List<Vector3> right);
		void AddPortal (GraphNode n1, GraphNode n2, List<Vector3> left, List<Vector3> right);
	}
}
