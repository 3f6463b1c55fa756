/*
 * Drives a creep's targeting. On a jittered timer it searches Pawn-tagged units for the nearest
 * living enemy within a squared sight range, classifies it as creep, tower or hero, and hands it
 * to dota_movement through AttackEnemy. FixedUpdate also re-seeks when another unit is hitting the
 * target, when a body block is flagged, or every two seconds while a hero is the target. With no
 * enemy found, the creep falls back to the other team's tower. FullReset restores the start values
 * and reruns Start.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class dota_AI_creep : MonoBehaviour
{
	public string creep_type;
	public bool b_amBodyBlocked = false;
	public int team;
	public bool cur_enemy_isAttacked = false;
	public bool b_hittingSomething = false;
	public GameObject go_target;
	public GameObject go_current_Attacker;
	private float f_enemySearchDelay = 0.8f;
	private float f_enemySearchTime = 0f;
	/// <summary>
	/// This is compared against sqrMagnitude, so it is a squared distance: 118 gives a radius of
	/// about 10.9 units.
	/// </summary>
	private float f_agroRange = 118f;
	/// <summary>
	/// Start overwrites this with f_agroRange, so its initial value of 40 is never used for a
	/// search.
	/// </summary>
	private float f_antiGangSightRange = 40f;
	private GameObject enemy_tower;
	private bool have_enemy = false;
	private string enemy_type = "null";
	private float f_doubleCheckDelay = 0.8f;
	private float f_doubleChecTime = 0f;
	private float hero_ChaseTime = 0f;

	/// <summary>
	/// Sets the delays back to 0.8 before calling Start, so Start's random jitter is applied to the
	/// base value each time instead of piling onto the previous run's value.
	/// </summary>
	public virtual void FullReset ()
	{
		((dota_movement)gameObject.GetComponent (typeof(dota_movement))).enabled = true;
		((dota_rangedattack)gameObject.GetComponent (typeof(dota_rangedattack))).enabled = true;
		((dota_AI_creep)gameObject.GetComponent (typeof(dota_AI_creep))).enabled = true;
		b_amBodyBlocked = false;
		cur_enemy_isAttacked = false;
		b_hittingSomething = false;
		go_target = null;
		go_current_Attacker = null;
		f_enemySearchDelay = 0.8f;
		f_enemySearchTime = 0f;
		// Back to the fresh agro value, so a respawned creep sees as far as a fresh one.
		f_agroRange = 118f;
		enemy_tower = null;
		have_enemy = false;
		enemy_type = "null";
		f_doubleCheckDelay = 0.8f;
		f_doubleChecTime = 0f;
		((dota_movement)gameObject.GetComponent (typeof(dota_movement))).Reset ();
		Start ();
	}

	public virtual void Start ()
	{
		// The jitter spreads searches over different frames: the search delay lands between 0.7
		// and 1.1 seconds and the double-check delay between 0.7 and 1.0.
		f_enemySearchDelay += UnityEngine.Random.Range (-0.1f, 0.3f);
		f_doubleCheckDelay += UnityEngine.Random.Range (-0.1f, 0.2f);
		f_enemySearchTime = Time.time + f_enemySearchDelay;
		if (team == 0) {
			enemy_tower = GameObject.Find ("Tower_Dire");
		} else if (team == 1) {
			enemy_tower = GameObject.Find ("Rad_Tower");
		}
		f_antiGangSightRange = f_agroRange;
	}

	public virtual void FixedUpdate ()
	{
		// The chase clock only runs while a hero is the target; past two seconds, and with no
		// attack under way, the creep re-seeks and may pick a different enemy.
		if (enemy_type == "hero") {
			hero_ChaseTime += Time.deltaTime;
			if (!(hero_ChaseTime <= 2) && !((dota_movement)gameObject.GetComponent (typeof(dota_movement))).b_attackStarted) {
				Seek ();
				hero_ChaseTime = 0;
			}
		}
		if (have_enemy) {
			// A target being hit by someone other than this creep sets cur_enemy_isAttacked; that
			// or a body block triggers a re-seek, at most once per f_doubleCheckDelay.
			if (((dota_health)go_target.GetComponent (typeof(dota_health))).go_attacker) {
				if (((dota_health)go_target.GetComponent (typeof(dota_health))).go_attacker != gameObject) {
					cur_enemy_isAttacked = true;
				} else {
					cur_enemy_isAttacked = false;
				}
			} else {
				cur_enemy_isAttacked = false;
			}
			if (cur_enemy_isAttacked || b_amBodyBlocked) {
				if (!(Time.time <= f_doubleChecTime)) {
					Seek ();
					b_amBodyBlocked = false;
					f_doubleChecTime = Time.time + f_doubleCheckDelay;
				}
			}
			// While attacking a tower or hero, the creep switches to its recorded attacker if that
			// attacker is not the target, is inside the squared agro range and is on another team,
			// unless dota_movement already reports the creep in attack range.
			if ((enemy_type == "tower") || (enemy_type == "hero")) {
				if (go_current_Attacker != null) {
					if (go_current_Attacker != go_target) {
						Vector3 enemy_distance = DistanceCheck (go_current_Attacker);
						if (!(enemy_distance.sqrMagnitude >= f_agroRange)) {
							if (((dota_healthbar)((dota_health)go_current_Attacker.GetComponent (typeof(dota_health))).GUIBars.GetComponent (typeof(dota_healthbar))).owners_team != team) {
								if (!((dota_movement)gameObject.GetComponent (typeof(dota_movement))).b_inAttackRange) {
									go_target = go_current_Attacker;
									AttackEnemy ();
								}
							}
						}
					}
				}
			}
			if (go_target) {
				if (((dota_health)go_target.GetComponent (typeof(dota_health))).dead) {
					RemoveTarget (go_target);
				}
			}
		}
		// This also runs while the tower is the target, so any unit Seek finds replaces the tower.
		if (!have_enemy || (enemy_type == "tower")) {
			if (!(Time.time <= f_enemySearchTime)) {
				Seek ();
				if (!have_enemy) {
					// AttackEnemy clears go_current_Attacker, so the tower is recorded as the
					// attacker only after that call.
					if (go_target != enemy_tower) {
						go_target = enemy_tower;
						AttackEnemy ();
						go_current_Attacker = enemy_tower;
						enemy_type = "tower";
					}
				}
				f_enemySearchTime = Time.time + f_enemySearchDelay;
			}
		}
	}

	public virtual void Seek ()
	{
		// Pushes the timed search back, so a Seek from any trigger also delays the next periodic
		// search.
		f_enemySearchTime = Time.time + f_enemySearchDelay;
		GameObject enemy_Obj = null;
		enemy_Obj = FindClosestEnemy ();
		if (enemy_Obj) {
			have_enemy = true;
			if (enemy_Obj.GetComponent (typeof(dota_AI_creep))) {
				enemy_type = "creep";
			} else if (enemy_Obj.GetComponent (typeof(dota_tower))) {
				enemy_type = "tower";
			} else {
				enemy_type = "hero";
			}
			// Only a changed target reaches AttackEnemy, so repeated Seeks do not reissue the same
			// move order.
			if (go_target != enemy_Obj) {
				go_target = enemy_Obj;
				AttackEnemy ();
			}
		} else {
			have_enemy = false;
		}
	}

	public virtual GameObject FindClosestEnemy ()
	{
		GameObject[] gos =null;
		ArrayList closest_Enemies =null;
		GameObject closest =null;
		float distance = Mathf.Infinity;

		closest_Enemies = new ArrayList ();
		// Each Pawn-tagged object carries a dota_healthbar whose go_owner is the actual unit; dead
		// owners and same-team owners are skipped.
		gos = GameObject.FindGameObjectsWithTag ("Pawn");
		foreach( var go in gos) {
			if ((!((dota_health)((dota_healthbar)go.GetComponent (typeof(dota_healthbar))).go_owner.GetComponent (typeof(dota_health))).dead)) {
				if (((dota_healthbar)go.GetComponent (typeof(dota_healthbar))).owners_team != team) {
					GameObject putative_Enemy = ((dota_healthbar)go.GetComponent (typeof(dota_healthbar))).go_owner;
					Vector3 diff = DistanceCheck (putative_Enemy);
					float curDistance = diff.sqrMagnitude;
					if (!(curDistance >= f_antiGangSightRange)) {
						closest_Enemies.Add (putative_Enemy);
						// The strict comparison keeps the first unit found when two are at the
						// same distance.
						if (!(curDistance >= distance)) {
							closest = putative_Enemy;
							distance = curDistance;
						}
					}
				}
			}
		}
		// If another creep is already hitting the closest enemy, the candidates are scanned in the
		// order found, not by distance, and the first one not under creep attack is returned. If
		// every candidate is under creep attack, the closest is returned anyway.
		if (closest) {
			if (((dota_health)closest.GetComponent (typeof(dota_health))).go_attacker) {
				GameObject closest_Enemy_attacker = ((dota_health)closest.GetComponent (typeof(dota_health))).go_attacker;
				if (closest_Enemy_attacker.GetComponent (typeof(dota_AI_creep)) != null) {
					if (closest_Enemy_attacker != gameObject) {
						cur_enemy_isAttacked = true;
						int i = 0;
						for (i = 0; i < closest_Enemies.Count; i++) {
							GameObject enemy_Obj = (GameObject)closest_Enemies [i];
							if (((dota_health)enemy_Obj.GetComponent (typeof(dota_health))).go_attacker != null) {
								if (((dota_health)enemy_Obj.GetComponent (typeof(dota_health))).go_attacker.GetComponent (typeof(dota_AI_creep))) {
								} else {
									return enemy_Obj;
								}
							} else {
								return enemy_Obj;
							}
						}
					} else {
						cur_enemy_isAttacked = false;
					}
				} else {
					cur_enemy_isAttacked = false;
				}
			}
		} else {
			cur_enemy_isAttacked = false;
		}
		return closest;
	}

	/// <summary>
	/// Clears only the references that point at dead_guy.
	/// </summary>
	public virtual void RemoveTarget (GameObject dead_guy)
	{
		if (go_target == dead_guy) {
			have_enemy = false;
			go_target = null;
			enemy_type = "null";
		}
		if (go_current_Attacker == dead_guy) {
			go_current_Attacker = null;
		}
	}

	public virtual void AttackEnemy ()
	{
		((dota_movement)GetComponent (typeof(dota_movement))).SetTarget (go_target.transform.position, true, go_target);
		// Dropping the recorded attacker stops an attacker from before the switch from pulling the
		// creep away until UpdateAttacker records a new one.
		have_enemy = true;
		go_current_Attacker=null;
	}

	public virtual Vector3 DistanceCheck (GameObject point1)
	{
		// Returns the vector from this creep to point1; callers use its sqrMagnitude.
		return point1.transform.position - transform.position;
	}

	/// <summary>
	/// Records the unit that FixedUpdate may switch to while a tower or hero is the target.
	/// </summary>
	public virtual void UpdateAttacker (GameObject curAtt)
	{
		go_current_Attacker = curAtt;
	}
}
