/*
 * Each frame eases this bar's width toward the width of targetWidth's GUITexture, closing
 * deltaTime times 3 of the gap; at 60 frames per second that is 5 percent.
 */
using System;
using UnityEngine;

[Serializable]
public class dota_lossbar : MonoBehaviour
{
	public GameObject targetWidth;

	private float lerpSpeed;

	public dota_lossbar()
	{
		lerpSpeed = 3f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		float width = Mathf.Lerp(GetComponent<GUITexture>().pixelInset.width, targetWidth.GetComponent<GUITexture>().pixelInset.width, Time.deltaTime * lerpSpeed);
		Rect pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.width = width;
		GetComponent<GUITexture>().pixelInset = pixelInset;
	}
}
