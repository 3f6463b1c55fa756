/*
 * Eases the object's y toward the ground found by a downward raycast and sorts that ground height
 * into layers 0, 1 or 2.
 */
using System;
using UnityEngine;

[Serializable]
public class dota_height_regulator : MonoBehaviour
{
	public float target_height;

	public float height_lerp_speed;

	private float layer1_thresh;

	private float layer2_thresh;

	private float pawn_height;

	public int height_layer;

	public bool b_isAlive;

	public dota_height_regulator()
	{
		height_lerp_speed = 2f;
		layer1_thresh = 0.7f;
		layer2_thresh = 2.2f;
		pawn_height = 1.8f;
		b_isAlive = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (b_isAlive)
		{
			float height = Mathf.Lerp(transform.position.y, target_height, Time.deltaTime * height_lerp_speed);
			Vector3 position = transform.position;
			position.y = height;
			transform.position = position;
			// A target_height exactly equal to either threshold matches no branch, so height_layer
			// keeps its previous value.
			if (target_height > layer2_thresh)
			{
				height_layer = 2;
			}
			else if (target_height > layer1_thresh && target_height < layer2_thresh)
			{
				height_layer = 1;
			}
			else if (target_height < layer1_thresh)
			{
				height_layer = 0;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		RaycastHit hit;
		// The ray starts pawn_height above the object and has no range limit; on a miss
		// target_height keeps its last value.
		Vector3 origin = new Vector3(transform.position.x, transform.position.y + pawn_height, transform.position.z);
		if (Physics.Raycast(origin, -transform.up, out hit, float.PositiveInfinity))
		{
			target_height = hit.point.y;
		}
	}
}
