/*
 * Draws "LOADING..." every GUI pass, 20 pixels from the top and 16 pixels left of the screen
 * centre.
 */
using UnityEngine;

[System.Serializable]
public class loading_text : MonoBehaviour {

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void OnGUI () {
		
		GUI.Label(new Rect(Screen.width * .5f - 16,20,Screen.width,Screen.height),"LOADING...");
		
	}

}
