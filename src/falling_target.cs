/*
 * Knocks a target down when something collides with it and disables its collider. It then turns
 * the target about 90 degrees at 1000 degrees per second. After 5 seconds the collider comes back
 * and the target turns upright again.
 */
using UnityEngine;

[System.Serializable]
public class falling_target : MonoBehaviour {

	public float angle_Rotated;
	public bool b_hit;
	public float dead_time;

	public AudioSource AS_hit;

	public virtual void Start () {


	}
	
	public virtual void Update () {
		if (b_hit) {

			dead_time = dead_time + Time.deltaTime;

			// The last step can overshoot 90 by up to one frame's rotation, and the return can dip
			// below 0 in the same way.
			if (angle_Rotated < 90) {
				
				transform.Rotate(Vector3.left, 1000 * Time.deltaTime, Space.Self);		 
				angle_Rotated = angle_Rotated + (1000 * Time.deltaTime)	;

			}

		} else {

			if (angle_Rotated > 0) {

				transform.Rotate(Vector3.left, -1000 * Time.deltaTime, Space.Self);		 
				angle_Rotated = angle_Rotated - (1000 * Time.deltaTime)	;

			}


		}

		if (dead_time > 5) {

			b_hit = false;
			collider.enabled = true;
			dead_time = 0;
		}

	
	}

	public virtual void OnCollisionEnter(Collision collision) {

	

		b_hit = true;
		collider.enabled = false;
		print("ouch!");

		AS_hit.Play();
	}


}
