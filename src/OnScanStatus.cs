using Pathfinding;

/// <summary>Delegate for reporting scan progress</summary>
public delegate void OnScanStatus (Progress progress);
