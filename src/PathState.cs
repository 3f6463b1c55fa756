/// <summary>State of a path</summary>
public enum PathState {
	/// <summary>Path has just been created</summary>
	Created,
	/// <summary>Path is in the queue to be processed</summary>
	PathQueue,
	/// <summary>Path is currently being processed</summary>
	Processing,
	/// <summary>Path has been calculated and is now in the return queue</summary>
	ReturnQueue,
	/// <summary>Path has been returned and is not in either the path queue or the return queue</summary>
	Returned
}
