/*
 * bClicked is set when the mouse presses on this object's collider. It is cleared on OnMouseUp or
 * when the left button is released anywhere.
 */
using UnityEngine;

[System.Serializable]
public class isClicked : MonoBehaviour {

	public bool bClicked;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		if ( Input.GetMouseButtonUp(0) ) {
			bClicked = false;
		}
	}
	
	public virtual void OnMouseDown(){
	
		bClicked = true;
		
	}
	
	
	public virtual void OnMouseUp(){
		
		bClicked = false;
		
	}


}
