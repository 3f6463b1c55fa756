/*
 * Keeps creeps from overlapping. Start collects the owners of Pawn-tagged health bars that have a
 * dota_AI_creep. Every physics step, each living creep is nudged apart from its nearest living
 * creep when the two are within a squared distance of 2.5, about 1.6 units. A nudged creep is
 * flagged b_amBodyBlocked, which makes dota_AI_creep re-seek. The list is built once, so only
 * creeps present at Start are spaced.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class dota_creepspacing : MonoBehaviour
{
	public GameObject[] gos;
	private float f_pushForece = 2.6f;
	private float creep_body_radius = 2.5f;
	public ArrayList creeps;

	public virtual void Start ()
	{
		creeps = new ArrayList ();
		gos = GameObject.FindGameObjectsWithTag ("Pawn");
		foreach( var go in gos) {
			GameObject tmp= null;
			tmp = ((dota_healthbar)go.GetComponent (typeof(dota_healthbar))).go_owner;
			if (tmp.GetComponent (typeof(dota_AI_creep))) {
				creeps.Add (tmp);
			}
		}
	}

	public virtual void FixedUpdate ()
	{
		NudgeCreeps ();
	}

	public virtual void NudgeCreeps ()
	{
		int i = 0;
		// Each creep is checked against every other, so n creeps cost n squared distance checks,
		// and a pair that are each other's nearest is pushed twice per step.
		for (i = 0; i < creeps.Count; i++) {
			GameObject curCreep = (GameObject)creeps [i];
			float closest_creep_dist = Mathf.Infinity;
			GameObject closest_creep_dist_obj =null;
			int j = 0;
			for (j = 0; j < creeps.Count; j++) {
				GameObject tmp_creep = (GameObject)creeps [j];
				if ((tmp_creep != curCreep) && (!((dota_health)tmp_creep.GetComponent (typeof(dota_health))).dead)) {
					Vector3 creep_diff = DistanceCheck2 (tmp_creep, curCreep);
					float curDistance = creep_diff.sqrMagnitude;
					if (!(curDistance >= closest_creep_dist)) {
						closest_creep_dist_obj = tmp_creep;
						closest_creep_dist = curDistance;
					}
				}
			}
			if (closest_creep_dist_obj && (!((dota_health)closest_creep_dist_obj.GetComponent (typeof(dota_health))).dead) && (!((dota_health)curCreep.GetComponent (typeof(dota_health))).dead)) {
				Vector3 my_distance = DistanceCheck2 (closest_creep_dist_obj, curCreep);
				if (!(my_distance.sqrMagnitude >= creep_body_radius)) {
					PushApart (closest_creep_dist_obj, curCreep);
				}
			}
		}
	}

	public virtual Vector3 DistanceCheck2 (GameObject point1, GameObject point2)
	{
		return point1.transform.position - point2.transform.position;
	}

	public virtual void PushApart (GameObject creep1, GameObject creep2)
	{
		Vector3 offset = DistanceCheck2 (creep1, creep2);
		offset.Normalize ();
		// Flipping the normalized offset this way turns it sideways. For creep1 lying along +x
		// from creep2, (1,0,0) becomes (0,0,1), so creep1 slides toward -z and creep2 toward +z.
		offset.x = 1 - offset.x;
		offset.y = 0;
		offset.z = 1 - offset.z;
		Vector3 creep1_new_dir = creep1.transform.position;
		Vector3 creep2_new_dir = creep2.transform.position;
		creep1_new_dir -= offset;
		creep2_new_dir += offset;
		// A creep in attack range is not moved, so spacing never pulls an attacker out of its
		// range.
		if (!((dota_movement)creep1.GetComponent (typeof(dota_movement))).b_inAttackRange) {
			// Lerping by deltaTime times 2.6 covers only a small part of the offset per step.
			creep1.transform.position = Vector3.Lerp (creep1.transform.position, creep1_new_dir, Time.deltaTime * f_pushForece);
			((dota_AI_creep)creep1.GetComponent (typeof(dota_AI_creep))).b_amBodyBlocked = true;
		}
		if (!((dota_movement)creep2.GetComponent (typeof(dota_movement))).b_inAttackRange) {
			creep2.transform.position = Vector3.Lerp (creep2.transform.position, creep2_new_dir, Time.deltaTime * f_pushForece);
			((dota_AI_creep)creep2.GetComponent (typeof(dota_AI_creep))).b_amBodyBlocked = true;
		}
	}
}
