/// <summary>Number of threads to use for calculations</summary>
public enum ThreadCount {
	/// <summary>Automatically decides the number of threads to use.</summary>
	AutomaticLowLoad = -1,
	
	/// <summary>Automatically decides the number of threads to use.</summary>
	AutomaticHighLoad = -2,
	
	/// <summary>
	/// No multithreading.
	/// Path calculations are done in the Unity main thread.
	/// </summary>
	None = 0, 
	
	/// <summary>Path calculations are done in a separate thread.</summary>
	One,
	
	Two,
	
	Three,
	
	Four,
	
	Five,
	
	Six,
	
	Seven,
	
	Eight
}
