using System;
using UnityEngine;

/// <summary>
/// Screen-anchored health bar that follows a world target and holds the hp and loss bar textures it
/// fades and resizes.
/// </summary>
[Serializable]
public class dota_healthbar : MonoBehaviour
{
	public Vector3 offset;

	public Transform target;

	private float f_fadeSpeed;

	public GUITexture hp;

	public GUITexture loss;

	public int hp_startWidth;

	private float i;

	private bool b_fadingOut;

	private bool b_fadingIn;

	public int owners_team;

	public GameObject go_owner;

	public dota_healthbar()
	{
		offset = Vector3.up;
		f_fadeSpeed = 10f;
		i = 1f;
	}

	public virtual void Start()
	{
		Resize();
		// Read after Resize so the start width is in screen-scaled pixels.
		hp_startWidth = (int)GetComponent<GUITexture>().pixelInset.width;
	}

	/// <summary>
	/// Scales the inset from a 550x700 reference screen; at 1100x1400 every size and offset
	/// doubles. Calling it twice scales twice.
	/// </summary>
	public virtual void Resize()
	{
		float num = Screen.width * 0.0018181818f;
		float num2 = Screen.height * 0.0014285714f;
		float height = GetComponent<GUITexture>().pixelInset.height * num2;
		Rect pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.height = height;
		GetComponent<GUITexture>().pixelInset = pixelInset;
		float width = GetComponent<GUITexture>().pixelInset.width * num;
		Rect pixelInset2 = GetComponent<GUITexture>().pixelInset;
		pixelInset2.width = width;
		GetComponent<GUITexture>().pixelInset = pixelInset2;
		float y = GetComponent<GUITexture>().pixelInset.y * num2;
		Rect pixelInset3 = GetComponent<GUITexture>().pixelInset;
		pixelInset3.y = y;
		GetComponent<GUITexture>().pixelInset = pixelInset3;
		float x = GetComponent<GUITexture>().pixelInset.x * num;
		Rect pixelInset4 = GetComponent<GUITexture>().pixelInset;
		pixelInset4.x = x;
		GetComponent<GUITexture>().pixelInset = pixelInset4;
	}

	public virtual void Update()
	{
		// Viewport coordinates (0 to 1) suit GUITexture placement; a target behind the camera
		// still yields a position.
		transform.position = Camera.main.WorldToViewportPoint(target.position + offset);
	}

	/// <summary>
	/// Restores the hp bar to this frame's full width and sets the background to black at alpha
	/// 0.2.
	/// </summary>
	public virtual void ResetBars()
	{
		float width = GetComponent<GUITexture>().pixelInset.width;
		Rect pixelInset = hp.pixelInset;
		pixelInset.width = width;
		hp.pixelInset = pixelInset;
		gameObject.GetComponent<GUITexture>().color = Color.black;
		float a = 0.2f;
		Color color = GetComponent<GUITexture>().color;
		color.a = a;
		GetComponent<GUITexture>().color = color;
	}

	/// <summary>
	/// Multiplies the current width, so repeated calls compound: 0.5 then 0.5 leaves a quarter. The
	/// mana argument is not used.
	/// </summary>
	public virtual void ChangeBars(float hpchange, float manachange)
	{
		float width = hp.pixelInset.width * hpchange;
		Rect pixelInset = hp.pixelInset;
		pixelInset.width = width;
		hp.pixelInset = pixelInset;
	}

	/// <summary>
	/// Hides the bars, background and label at once; the fade flags and i are set but nothing here
	/// steps them.
	/// </summary>
	public virtual void FadeOut()
	{
		i = 1f;
		b_fadingOut = true;
		int num = 0;
		Color color = hp.color;
		color.a = num;
		hp.color = color;
		int num2 = 0;
		Color color2 = loss.color;
		color2.a = num2;
		loss.color = color2;
		int num3 = 0;
		Color color3 = GetComponent<GUITexture>().color;
		color3.a = num3;
		GetComponent<GUITexture>().color = color3;
		int num4 = 0;
		Color color4 = GetComponent<GUIText>().material.color;
		color4.a = num4;
		GetComponent<GUIText>().material.color = color4;
	}

	public virtual void FadeIn()
	{
		i = 0f;
		b_fadingOut = false;
		int num = 1;
		Color color = hp.color;
		color.a = num;
		hp.color = color;
		int num2 = 1;
		Color color2 = loss.color;
		color2.a = num2;
		loss.color = color2;
		// The background returns to 0.23 alpha, not to the 0.2 that ResetBars sets.
		float num3 = 0.23f;
		Color color3 = GetComponent<GUITexture>().color;
		color3.a = num3;
		GetComponent<GUITexture>().color = color3;
		int num4 = 1;
		Color color4 = GetComponent<GUIText>().material.color;
		color4.a = num4;
		GetComponent<GUIText>().material.color = color4;
	}
}
