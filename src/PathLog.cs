/// <summary>Enum specifying what information will be logged to the Console</summary>
public enum PathLog {		
	///<summary>Do not log any info about the paths</summary>
	None,
	 
	///<summary>Show normal logs</summary>
	Normal,
	       
	///<summary>Show all logs</summary>
	Heavy,
	
	/// <summary>Show logs in the games GUI</summary>
	InGame,
	
	/// <summary>Show only error logs</summary>
	OnlyErrors
}
