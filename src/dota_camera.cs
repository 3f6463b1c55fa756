/*
 * Each frame moves the object part of the way toward desired_position, which starts at the
 * object's own position, so it eases toward any new value.
 */
using UnityEngine;

[System.Serializable]
public class dota_camera : MonoBehaviour
{
	public Vector3 desired_position;
	private float lerpSpeed = 6.0f;

	public virtual void  Start ()
	{
		desired_position = transform.position;
	}

	public virtual void  Update ()
	{
		// The fraction is deltaTime times 6: at 60 frames per second that is 10% of the remaining
		// gap per frame, so the gap shrinks geometrically.
		transform.position = Vector3.Lerp (transform.position, desired_position, Time.deltaTime * lerpSpeed);
	}
}
