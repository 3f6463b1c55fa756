using UnityEngine;

[System.Serializable]
public class fps_counter : MonoBehaviour {
	
	public float updateInterval = .5f;
	// How often should the number update?
	
	private float accum;
	// FPS accumulated over the interval
	
	private int frames;
	// Frames drawn over the interval
	
	private float timeleft;
	// Left time for current interval




	public virtual void Start (){
		if (!guiText){
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		
		timeleft = updateInterval; 
	}
	
	public virtual void Update (){
		

		timeleft -= Time.deltaTime;
		// This sums the rate of each frame scaled by timeScale, so the result is the mean
		// per-frame rate, not frames divided by elapsed time.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		

		// With an interval of 0.5 seconds, the text updates about twice a second.
		if( timeleft <= 0 ){
		
	

			// Interval ended - update GUI text and start new interval
			guiText.text = "" + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}


		
	}

}
