/*
 * Tracks one unit's gold, XP, level, last hits and denies. AwardXP accumulates experience, and
 * each Update raises our_level past fixed thresholds, forwarding every level to
 * dota_health.LevelUp. AwardKill drops the dead object from this unit's target lists and, for
 * heroes killing a creep, pays streak-scaled gold with effects and a popup, or counts a deny when
 * the creep is on our team.
 */
using System;
using UnityEngine;

[Serializable]
public class dota_kills_xp : MonoBehaviour
{
	public GameObject popper;

	public int our_gold;

	private int our_xp;

	public GameObject last_hit_FX;

	public GameObject deny_FX;

	public AudioSource last_hit_sound;

	public AudioSource chime_sound;

	public int i_killStreak;

	public int our_level;

	public int i_lasthits;

	public int i_denies;

	public dota_kills_xp()
	{
		our_gold = 600;
		our_level = 1;
	}

	public virtual void Start()
	{
		our_gold = 600;
	}

	public virtual void Update()
	{
		// The checks run in sequence within one frame, so a large jump climbs several levels at
		// once: at level 1 with 600 XP the first two checks fire, ending at level 3. Comparisons
		// are strict, so exactly 200 XP does not level.
		if (our_xp > 200 && our_level < 2)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 500 && our_level < 3)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 900 && our_level < 4)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 1400 && our_level < 5)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 2000 && our_level < 6)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 2600 && our_level < 7)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 3200 && our_level < 8)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 4400 && our_level < 9)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 5400 && our_level < 10)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 6000 && our_level < 11)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 8200 && our_level < 12)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 9000 && our_level < 13)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
		if (our_xp > 10400 && our_level < 14)
		{
			our_level++;
			print("Ding! LEVEL UP!");
			LevelUp();
		}
	}

	public virtual void LevelUp()
	{
		((dota_health)gameObject.GetComponent(typeof(dota_health))).LevelUp();
	}

	public virtual void AwardXP(float xp)
	{
		// Fractional XP is truncated after adding: 10 plus 2.7 stores 12.
		our_xp = (int)(our_xp + xp);
	}

	public virtual void AwardKill(GameObject dead_guy)
	{
		// Target removal happens for every kill, before the hero and team checks.
		if (gameObject.GetComponent(typeof(dota_AI_creep)))
		{
			((dota_AI_creep)gameObject.GetComponent(typeof(dota_AI_creep))).RemoveTarget(dead_guy);
		}
		((dota_movement)gameObject.GetComponent(typeof(dota_movement))).RemoveTarget(dead_guy);
		if (((dota_health)gameObject.GetComponent(typeof(dota_health))).b_isHero && dead_guy.GetComponent(typeof(dota_AI_creep)))
		{
			if (((dota_AI_creep)dead_guy.GetComponent(typeof(dota_AI_creep))).team != ((dota_health)gameObject.GetComponent(typeof(dota_health))).team)
			{
				last_hit_FX.transform.position = dead_guy.transform.position;
				((ParticleSystem)last_hit_FX.GetComponent(typeof(ParticleSystem))).Play();
				last_hit_sound.Play();
				// Range with int arguments excludes the max, so base gold is 36 to 47; with a
				// streak of 2 it is tripled to 108 to 141.
				int gold = UnityEngine.Random.Range(36, 48);
				gold *= i_killStreak + 1;
				our_gold += gold;
				// The streak is read before it is incremented, so the chime plays from the second
				// consecutive last hit on, one 0.3 pitch step higher each time.
				chime_sound.pitch = 1 + i_killStreak * 0.3f;
				if (i_killStreak > 0)
				{
					chime_sound.Play();
				}
				GameObject pop = (GameObject)UnityEngine.Object.Instantiate(popper, dead_guy.transform.position, Quaternion.identity);
				((pop_message)pop.GetComponent(typeof(pop_message))).SpawnMessage("+$" + gold);
				pop.transform.parent = GameObject.Find("POPS").transform;
				i_lasthits++;
				i_killStreak++;
				print("KILLSTREK = " + i_killStreak);
				dota_game game = (dota_game)GameObject.Find("DOTA_GAME").GetComponent(typeof(dota_game));
				game.TellUIOurStreakOf(i_killStreak);
			}
			else
			{
				deny_FX.transform.position = dead_guy.transform.position;
				((ParticleSystem)deny_FX.GetComponent(typeof(ParticleSystem))).Play();
				print("Denied!");
				GameObject pop = (GameObject)UnityEngine.Object.Instantiate(popper, dead_guy.transform.position, Quaternion.identity);
				((pop_message)pop.GetComponent(typeof(pop_message))).SpawnMessage("Denied!");
				pop.transform.parent = GameObject.Find("POPS").transform;
				i_denies++;
			}
		}
	}
}
