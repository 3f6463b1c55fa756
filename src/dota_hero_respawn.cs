/*
 * A respawn timer: Die schedules a time, and Update calls Respawn on the hero's dota_health once
 * that time passes.
 */
using System;
using UnityEngine;

[Serializable]
public class dota_hero_respawn : MonoBehaviour
{
	private float hero_respawn_Time;

	private float hero_respawn_Delay;

	public GameObject hero;

	private bool b_hasSpawned;

	public dota_hero_respawn()
	{
		hero_respawn_Time = float.PositiveInfinity;
		hero_respawn_Delay = 40f;
		// Starting as spawned keeps Update idle until the first Die.
		b_hasSpawned = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!b_hasSpawned && Time.time > hero_respawn_Time)
		{
			print("respawning hero");
			((dota_health)hero.GetComponent(typeof(dota_health))).Respawn();
			b_hasSpawned = true;
		}
	}

	/// <summary>
	/// Only affects the next Die, since the respawn time is computed when Die runs.
	/// </summary>
	public virtual void ChangeSpawnTime(float time)
	{
		hero_respawn_Delay = time;
	}

	public virtual void Die()
	{
		print("respawnclock started");
		b_hasSpawned = false;
		hero_respawn_Time = Time.time + hero_respawn_Delay;
	}
}
