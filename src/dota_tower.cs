/*
 * Drives a tower's target choice. Every frame it drops a dead target, and drops a hero target
 * whose own go_enemy is a dota_AI_creep of another team. It then calls AttackTarget for any target
 * it keeps. Once per f_scanDelay second it either picks the nearest enemy in range or drops a
 * target that has left range. Range checks use squared distance, so f_agroRange 160 is a radius of
 * about 12.6 units.
 */
using UnityEngine;

[System.Serializable]
public class dota_tower : MonoBehaviour {

	float f_scanTime;
	float f_scanDelay = 1;

	public GameObject go_target;
	public int team;
	
	float f_agroRange = 160;
	
	public virtual void Start () {

	}

	public virtual void Update () {
	
		if (go_target) {
			if (go_target.GetComponent<dota_health>().dead) {

				go_target = null;

			}

			if (go_target) {
				if (go_target.GetComponent<dota_health>().b_isHero) {
					if (go_target.GetComponent<dota_movement>().go_enemy) {
						if (go_target.GetComponent<dota_movement>().go_enemy.GetComponent<dota_AI_creep>()) {
							if (go_target.GetComponent<dota_movement>().go_enemy.GetComponent<dota_AI_creep>().team != team) {

								go_target = null;
							}
						}
					}
				}
			}

			if (go_target) {
				// StartAttacking is called again on every frame that a target is held.
				AttackTarget();
			}
		}
		
		if (Time.time > f_scanTime) {
			
			
			if (!go_target) {				
				GameObject go_closest = null;
				go_closest = FindClosestEnemy();

				if (!go_closest) {
					//do nothing
				} else if (go_closest != go_target) {
					go_target = go_closest;
					AttackTarget();	
				} 
				
			} else {

				Vector3 diff =  DistanceCheck(go_target);
				float curDistance = diff.sqrMagnitude;
				
				// Compared with the squared distance, like the search below.
				if (curDistance > f_agroRange) {	
					
					go_target = null;
				}
			}
			
			f_scanTime = Time.time + f_scanDelay;
		}
	}


	public virtual  void AttackTarget() {
		GetComponent<dota_rangedattack>().StartAttacking(go_target, false);
	}

	/// <summary>
	/// Walks objects tagged "Pawn" and treats each one's dota_healthbar.go_owner as the unit. It
	/// skips units that are dead, on the tower's team, or outside f_agroRange. It returns the
	/// closest of the rest, or null.
	/// </summary>
	public virtual  GameObject FindClosestEnemy() {
		
		GameObject[] gos  = null;

		GameObject closest = null;

		float distance = Mathf.Infinity;

		
		gos = GameObject.FindGameObjectsWithTag("Pawn");


		foreach (GameObject go_loop in gos) {
			if (go_loop.GetComponent<dota_healthbar>().go_owner.GetComponent<dota_health>().dead) {	
				continue;
			}


			if (go_loop.GetComponent<dota_healthbar>().owners_team == team) {	
				continue;
			}


			GameObject go = go_loop.GetComponent<dota_healthbar>().go_owner;
			Vector3 diff =  go.transform.position - transform.position;
			float curDistance = diff.sqrMagnitude;


			if (curDistance>=f_agroRange) {	
				continue;
			}
			
			
			if (curDistance>=distance) {	
				continue;
			}
		
			closest = go;
			distance = curDistance;
			
		}
		
		return closest;
		
	}


	public virtual Vector3 DistanceCheck(GameObject point1) {

		return point1.transform.position - transform.position;
	}

}
