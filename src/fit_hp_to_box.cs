/*
 * Fits this GUITexture inside its parent's GUITexture with a 1-pixel border. It waits 0.05 seconds
 * before reading the parent's inset. A parent inset of (10, 20, 100, 30) gives (11, 21, 98, 28).
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fit_hp_to_box : MonoBehaviour {

	public virtual void Start (){
		
		StartCoroutine(FitHp());

	}


	
	public virtual void Update (){
		
	}
	
	
	
	public virtual IEnumerator FitHp(){
		
		yield return new WaitForSeconds(.05f);
		
		float maxHeight = transform.parent.GetComponent<GUITexture>().pixelInset.height -2;
		// Rect is a struct, so each edit copies pixelInset, changes one field and assigns the copy
		// back.
		Rect inset = gameObject.GetComponent<GUITexture>().pixelInset;
		inset.height = maxHeight;
		gameObject.GetComponent<GUITexture>().pixelInset = inset;
		
		float maxWidth = transform.parent.GetComponent<GUITexture>().pixelInset.width -2;
		inset = gameObject.GetComponent<GUITexture>().pixelInset;
		inset.width = maxWidth;
		gameObject.GetComponent<GUITexture>().pixelInset = inset;

		float maxY = transform.parent.GetComponent<GUITexture>().pixelInset.y +1;
		inset = gameObject.GetComponent<GUITexture>().pixelInset;
		inset.y = maxY;
		gameObject.GetComponent<GUITexture>().pixelInset = inset;

		float maxX = transform.parent.GetComponent<GUITexture>().pixelInset.x +1;
		inset = gameObject.GetComponent<GUITexture>().pixelInset;
		inset.x = maxX;
		gameObject.GetComponent<GUITexture>().pixelInset = inset;
		
		
		
	}
	
}
