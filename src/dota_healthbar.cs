/*
 * A screen-space health bar that follows a world target: each frame it projects the target
 * position plus offset into viewport coordinates and moves itself there. Its own GUITexture is the
 * background, hp is the fill whose width ChangeBars scales by a factor, and loss is a second bar.
 * FadeOut and FadeIn set the alpha of all three bars and of the attached GUIText together. Start
 * must run Resize before reading the width, so hp_startWidth holds the screen-scaled width.
 */
using System;
using UnityEngine;

[Serializable]
public class dota_healthbar : MonoBehaviour
{
	public Vector3 offset;

	public Transform target;

	private float f_fadeSpeed;

	public GUITexture hp;

	public GUITexture loss;

	public int hp_startWidth;

	private float f_fadeProgress;

	private bool b_fadingOut;

	private bool b_fadingIn;

	public int owners_team;

	public GameObject go_owner;

	public dota_healthbar()
	{
		offset = Vector3.up;
		f_fadeSpeed = 10f;
		f_fadeProgress = 1f;
	}

	public virtual void Start()
	{
		// Resize runs first so hp_startWidth records the already scaled width, not the authored
		// one.
		Resize();
		hp_startWidth = (int)GetComponent<GUITexture>().pixelInset.width;
	}

	public virtual void Resize()
	{
		// Each Rect edit is read, changed and written back because pixelInset returns a struct
		// copy. Height and y scale with screen height, and width and x scale with screen width; at
		// 1100 pixels wide scale_x is 2, so a 100-wide inset becomes 200. A second call would
		// scale again.
		float scale_x = Screen.width * 0.0018181818f;
		float scale_y = Screen.height * 0.0014285714f;
		float height = GetComponent<GUITexture>().pixelInset.height * scale_y;
		Rect pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.height = height;
		GetComponent<GUITexture>().pixelInset = pixelInset;
		float width = GetComponent<GUITexture>().pixelInset.width * scale_x;
		pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.width = width;
		GetComponent<GUITexture>().pixelInset = pixelInset;
		float y = GetComponent<GUITexture>().pixelInset.y * scale_y;
		pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.y = y;
		GetComponent<GUITexture>().pixelInset = pixelInset;
		float x = GetComponent<GUITexture>().pixelInset.x * scale_x;
		pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.x = x;
		GetComponent<GUITexture>().pixelInset = pixelInset;
	}

	public virtual void Update()
	{
		transform.position = Camera.main.WorldToViewportPoint(target.position + offset);
	}

	public virtual void ResetBars()
	{
		float width = GetComponent<GUITexture>().pixelInset.width;
		Rect pixelInset = hp.pixelInset;
		pixelInset.width = width;
		hp.pixelInset = pixelInset;
		gameObject.GetComponent<GUITexture>().color = Color.black;
		Color color = GetComponent<GUITexture>().color;
		color.a = 0.2f;
		GetComponent<GUITexture>().color = color;
	}

	public virtual void ChangeBars(float hpchange, float manachange)
	{
		// The factor multiplies the current width, not hp_startWidth, so calling with 0.5 twice
		// leaves a quarter.
		float width = hp.pixelInset.width * hpchange;
		Rect pixelInset = hp.pixelInset;
		pixelInset.width = width;
		hp.pixelInset = pixelInset;
	}

	/// <summary>
	/// Hides the bars, background and label at once; the fade flags and f_fadeProgress are set but
	/// nothing here steps them.
	/// </summary>
	public virtual void FadeOut()
	{
		f_fadeProgress = 1f;
		b_fadingOut = true;
		Color hp_color = hp.color;
		hp_color.a = 0;
		hp.color = hp_color;
		Color loss_color = loss.color;
		loss_color.a = 0;
		loss.color = loss_color;
		Color back_color = GetComponent<GUITexture>().color;
		back_color.a = 0;
		GetComponent<GUITexture>().color = back_color;
		Color text_color = GetComponent<GUIText>().material.color;
		text_color.a = 0;
		GetComponent<GUIText>().material.color = text_color;
	}

	public virtual void FadeIn()
	{
		f_fadeProgress = 0f;
		b_fadingOut = false;
		Color hp_color = hp.color;
		hp_color.a = 1;
		hp.color = hp_color;
		Color loss_color = loss.color;
		loss_color.a = 1;
		loss.color = loss_color;
		Color back_color = GetComponent<GUITexture>().color;
		back_color.a = 0.23f;
		GetComponent<GUITexture>().color = back_color;
		Color text_color = GetComponent<GUIText>().material.color;
		text_color.a = 1;
		GetComponent<GUIText>().material.color = text_color;
	}
}
