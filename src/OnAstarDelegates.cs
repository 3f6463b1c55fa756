/*
 * Delegate signatures for callbacks that take a Path, a NavGraph, an AstarPath or nothing, plus
 * one that returns Vector3 points.
 */
using UnityEngine;
using Pathfinding;

public delegate Vector3[] GetNextTargetDelegate (Path p, Vector3 currentPosition);

public delegate void OnGraphDelegate (NavGraph graph);

public delegate void OnPathDelegate (Path p);

public delegate void OnScanDelegate (AstarPath script);

public delegate void OnVoidDelegate ();
