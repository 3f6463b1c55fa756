/*
 * Eases this object's position and rotation toward the target transform every frame, each time
 * closing a fraction of the remaining gap.
 */
using System;
using UnityEngine;

[Serializable]
public class dota_lerp_follow : MonoBehaviour
{
	/// <summary>
	/// Fraction per second: at 60 fps, 5 moves about 8% of the gap per frame, and a frame of 0.2 s
	/// or longer snaps fully, since Lerp clamps to 1.
	/// </summary>
	public float lerpiness;

	public Transform target;

	public dota_lerp_follow()
	{
		lerpiness = 5f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Frame-rate dependent easing; rotation follows at half the position rate.
		transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * lerpiness);
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.deltaTime * lerpiness * 0.5f);
	}
}
