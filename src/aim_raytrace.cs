/*
 * Each frame casts a ray along the object's forward axis and moves a marker object to the hit
 * point; a miss leaves the marker where it was.
 */
using UnityEngine;

[System.Serializable]
public class aim_raytrace : MonoBehaviour
{
	public GameObject aimpoint;

	public virtual void  Start()
	{
		// Replaces any aimpoint assigned in the Inspector with a new empty object at the world
		// origin.
		aimpoint = new GameObject("aimpoint");
	}
	
	public virtual void  Update()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, fwd, out hit))
			aimpoint.transform.position = hit.point;
	}
}
