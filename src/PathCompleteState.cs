/// <summary>Completion state of a path</summary>
public enum PathCompleteState {
	/// <summary>The path has not completed calculation yet</summary>
	NotCalculated,

	/// <summary>There was no path to the specified target</summary>
	Error,

	/// <summary>The path is complete</summary>
	Complete,
	
	/// <summary>The path is only partially complete</summary>
	Partial
}
