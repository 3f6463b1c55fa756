/// <summary>
/// Runs a timed last-hitting match with pooled creeps. It waits until the menu script allows
/// creeps, sounds a horn four seconds later, then spawns a wave at once and every 30 seconds after
/// that, adds siege pairs at fixed times, and ends the match 300 seconds after the horn. Creeps are
/// reused rather than created. dota_health.Die reports each dead creep through CreepDeath, which
/// stores it in the graveyard list and gives it a free next-wave slot and spawn point.
/// SpawnCreepWave respawns whatever the slots hold, empties every slot, then FillInNextWave rescans
/// the graveyard to fill them again.
/// </summary>
[System.Serializable]
public class dota_game : UnityEngine.MonoBehaviour
{
	public int i_creeps_in_graveyard;
	public int i_total_creeps_spawned;
	public int i_early_misses;
	public int i_late_misses;
	/// <summary>
	/// Time the horn sounded; the 300-second countdown is measured from it. At time-up it is set to
	/// 999999999 so the countdown cannot reach zero again.
	/// </summary>
	public float f_gameStarTime;
	public float f_hornTime;
	private float f_gameTime;
	private float f_creepWaveTime;
	/// <summary>
	/// So large that the horn never sounds on its own; Update brings f_hornTime forward once the
	/// menu sets b_allowCreeps.
	/// </summary>
	private float f_hornDelay;
	private float f_gameDelay;
	private float f_creepWaveDelay;
	/// <summary>
	/// Makes the match start in Update run only once.
	/// </summary>
	private bool b_horn_blasted;
	/// <summary>
	/// Starts true (see the constructor), so the timer display and the time-up check stay off until
	/// the horn.
	/// </summary>
	private bool b_gameOver;
	public UnityEngine.AudioSource musicClip;
	public UnityEngine.AudioClip coinsClip;
	public UnityEngine.AudioClip chimeClip;
	public int i_creepCount;
	public int i_redKills;
	public int i_blueKills;
	/// <summary>
	/// Next-wave slots: CheckSlots fills them from dead creeps and SpawnCreepWave empties them. A
	/// null slot means no creep is waiting for that position.
	/// </summary>
	public UnityEngine.GameObject nextMelee_1;
	public UnityEngine.GameObject nextMelee_2;
	public UnityEngine.GameObject nextMelee_3;
	public UnityEngine.GameObject nextRange_1;
	/// <summary>
	/// The siege slots are filled and cleared like the others, but SpawnCreepWave never spawns
	/// them; siege units come from rad_siege and dire_siege in SpawnSiege.
	/// </summary>
	public UnityEngine.GameObject nextSiege_1;
	public UnityEngine.GameObject Dire_nextMelee_1;
	public UnityEngine.GameObject Dire_nextMelee_2;
	public UnityEngine.GameObject Dire_nextMelee_3;
	public UnityEngine.GameObject Dire_nextRange_1;
	public UnityEngine.GameObject Dire_nextSiege_1;
	/// <summary>
	/// Dead creeps waiting to respawn. A creep can sit here without holding a slot, for example a
	/// fourth dead melee of one team.
	/// </summary>
	public System.Collections.ArrayList graveyard;
	public UnityEngine.Transform spawn_rad_melee3;
	public UnityEngine.Transform spawn_rad_melee2;
	public UnityEngine.Transform spawn_rad_melee1;
	public UnityEngine.Transform spawn_rad_ranged;
	public UnityEngine.Transform spawn_rad_siege;
	public UnityEngine.Transform spawn_dire_melee3;
	public UnityEngine.Transform spawn_dire_melee2;
	public UnityEngine.Transform spawn_dire_melee1;
	public UnityEngine.Transform spawn_dire_ranged;
	public UnityEngine.Transform spawn_dire_siege;
	public UnityEngine.GameObject rad_hero;
	public iGUI.iGUILabel gold_count;
	public iGUI.iGUILabel timer;
	public iGUI.iGUILabel last_hit_label;
	public iGUI.iGUILabel deny_count_label;
	/// <summary>
	/// Recomputed every frame in Update from f_gameStarTime.
	/// </summary>
	public int time_remaining;
	public int i_sieges;
	public UnityEngine.GameObject rad_siege;
	public UnityEngine.GameObject dire_siege;
	public iGUICode_LHT_MainMenu3 guiScript;
	public dota_game()
	{
		this.f_hornDelay = 1000000000.0f;
		this.f_gameDelay = 600;
		this.f_creepWaveDelay = 30;
		this.b_gameOver = true;
		this.i_creepCount = 5;
		this.time_remaining = 310;
	}
	
	public virtual void Start()
	{
		this.time_remaining = 310;
		this.i_sieges = 0;
		this.f_hornDelay = 999999999999999f;
		this.f_gameDelay = 600;
		// Every HUD reference is looked up by scene object name. If an object is missing, Find
		// returns null and the GetComponent call throws.
		this.guiScript = (iGUICode_LHT_MainMenu3) UnityEngine.GameObject.Find("iGUI Root").GetComponent("iGUICode_LHT_MainMenu3");
		this.gold_count = (iGUI.iGUILabel) UnityEngine.GameObject.Find("GoldLabel").GetComponent(typeof(iGUI.iGUILabel));
		this.timer = (iGUI.iGUILabel) UnityEngine.GameObject.Find("TimeLabel").GetComponent(typeof(iGUI.iGUILabel));
		this.last_hit_label = (iGUI.iGUILabel) UnityEngine.GameObject.Find("LHLabel").GetComponent(typeof(iGUI.iGUILabel));
		this.deny_count_label = (iGUI.iGUILabel) UnityEngine.GameObject.Find("CDLabel").GetComponent(typeof(iGUI.iGUILabel));
		this.graveyard = new System.Collections.ArrayList();
		this.i_creepCount = 5;
		// Waves stay off (Infinity) until the horn schedules the first one.
		this.f_hornTime = UnityEngine.Time.time + this.f_hornDelay;
		this.f_gameTime = UnityEngine.Time.time + this.f_gameDelay;
		this.f_creepWaveTime = UnityEngine.Mathf.Infinity;
	}
	
	public virtual void SpawnSiege()
	{
		this.i_sieges++;
		if (this.rad_siege)
		{
			this.SpawnCreep(this.rad_siege);
		}
		if (this.dire_siege)
		{
			this.SpawnCreep(this.dire_siege);
		}
	}
	
	public virtual void TellUIOurStreakOf(int count)
	{
		this.guiScript.i_killStreak = count;
		UnityEngine.Debug.Log("updating GUI about our killstreak of " + count);
	}
	
	public virtual void Update()
	{
		// The menu flag is used once: the horn is set four seconds ahead and the flag is cleared,
		// so later frames don't keep pushing the horn back.
		if (this.guiScript && this.guiScript.b_allowCreeps)
		{
			this.f_hornTime = UnityEngine.Time.time + 4;
			this.guiScript.b_allowCreeps = false;
			UnityEngine.Debug.Log("main menu is now allowing creep spawns");
		}
		// Speed keys: 1 is normal, 2 is double, 3 is five times, 4 is one fifth. Every timer here
		// reads Time.time, so waves, sieges and the countdown all scale together.
		if (UnityEngine.Input.GetKeyDown("1"))
		{
			UnityEngine.Time.timeScale = 1;
		}
		if (UnityEngine.Input.GetKeyDown("2"))
		{
			UnityEngine.Time.timeScale = 2;
		}
		if (UnityEngine.Input.GetKeyDown("3"))
		{
			UnityEngine.Time.timeScale = 5;
		}
		if (UnityEngine.Input.GetKeyDown("4"))
		{
			UnityEngine.Time.timeScale = 0.2f;
		}
		// Match start: the first wave spawns at once, the next is due 30 seconds later, and the
		// countdown is anchored to this moment.
		if (!(this.b_horn_blasted) && UnityEngine.Time.time > this.f_hornTime)
		{
			UnityEngine.Debug.Log("the battle begins!");
			this.b_gameOver = false;
			this.SpawnCreepWave();
			this.f_creepWaveTime = UnityEngine.Time.time + this.f_creepWaveDelay;
			this.b_horn_blasted = true;
			this.musicClip.Play();
			this.f_gameStarTime = UnityEngine.Time.time;
		}
		// The next wave is scheduled from the current time, so a late frame delays later waves
		// rather than catching up.
		if (UnityEngine.Time.time > this.f_creepWaveTime)
		{
			this.SpawnCreepWave();
			this.f_creepWaveTime = UnityEngine.Time.time + this.f_creepWaveDelay;
		}
		// These labels read the hero's dota_kills_xp on every frame, so rad_hero must be assigned.
		if (this.gold_count)
		{
			this.gold_count.label.text = "$" + ((dota_kills_xp) this.rad_hero.GetComponent(typeof(dota_kills_xp))).our_gold;
		}
		if (this.last_hit_label)
		{
			this.last_hit_label.label.text = "" + ((dota_kills_xp) this.rad_hero.GetComponent(typeof(dota_kills_xp))).i_lasthits;
		}
		if (this.deny_count_label)
		{
			this.deny_count_label.label.text = "" + ((dota_kills_xp) this.rad_hero.GetComponent(typeof(dota_kills_xp))).i_denies;
		}
		// Before the horn f_gameStarTime is 0, so this value means nothing yet. b_gameOver is
		// still true then, so neither the display nor the time-up check uses it.
		this.time_remaining = (int) (this.f_gameStarTime + 300 - UnityEngine.Time.time);
		// Multiplying by just over 1/60 and truncating gives whole minutes. With 175 left, minutes
		// = 2 and the display is "2:55"; with 125 left the padded branch shows "2:05".
		int minutes = (int) (this.time_remaining * 0.0166666675f);
		if (this.b_horn_blasted && !this.b_gameOver)
		{
			if (this.time_remaining - minutes * 60 > 9)
			{
				this.timer.label.text = minutes + ":" + (this.time_remaining - minutes * 60);
			}
			else
			{
				this.timer.label.text = minutes + ":0" + (this.time_remaining - minutes * 60);
			}
		}
		// The two large values written below keep time_remaining from dropping to zero again, so
		// this branch can only run again after a new horn.
		if (this.time_remaining <= 0 && !(this.b_gameOver))
		{
			this.timer.label.text = "TIME UP!";
			this.EndGame();
			this.b_gameOver = true;
			this.time_remaining = 999999999;
			this.f_gameStarTime = 999999999;
		}
		// Each threshold counts from f_hornTime. The i_sieges counter makes each one fire once:
		// the first pair at 180 s, the second at 390 s, the third at 600 s. Before the horn
		// f_hornTime is huge, so the difference is negative.
		if (UnityEngine.Time.time - this.f_hornTime >= 180 && this.i_sieges < 1)
		{
			this.SpawnSiege();
		}
		if (UnityEngine.Time.time - this.f_hornTime >= 390 && this.i_sieges < 2)
		{
			this.SpawnSiege();
		}
		if (UnityEngine.Time.time - this.f_hornTime >= 600 && this.i_sieges < 3)
		{
			this.SpawnSiege();
		}
	}
	
	public virtual void EndGame()
	{
		UnityEngine.Debug.Log("attempting to end the game");
		// The ignored count is half of all spawned creeps, minus last hits and both miss counts,
		// truncated and floored at 0. For example 40 spawned, 12 hits, 3 early and 1 late misses
		// gives 20 - 16 = 4.
		int ignored = (int) (this.i_total_creeps_spawned * 0.5f - ((dota_kills_xp) this.rad_hero.GetComponent(typeof(dota_kills_xp))).i_lasthits - this.i_early_misses - this.i_late_misses);
		if (ignored < 0)
		{
			ignored = 0;
		}
		this.guiScript.EndTheGame(((dota_kills_xp) this.rad_hero.GetComponent(typeof(dota_kills_xp))).our_gold, ((dota_kills_xp) this.rad_hero.GetComponent(typeof(dota_kills_xp))).i_lasthits, this.i_early_misses, this.i_late_misses, ignored);
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	/// <summary>
	/// Takes the creep out of the pool, then restores its health at its my_spawn position and
	/// resets its AI. The creep's my_spawn must already be set, which CheckSlots does.
	/// </summary>
	public virtual void SpawnCreep(UnityEngine.GameObject creep)
	{
		this.graveyard.Remove(creep);
		((dota_health) creep.GetComponent(typeof(dota_health))).Respawn();
		((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).FullReset();
		this.i_total_creeps_spawned++;
	}
	
	public virtual void SpawnCreepWave()
	{
		UnityEngine.Debug.Log("spawning creepas");
		if (this.nextMelee_1)
		{
			this.SpawnCreep(this.nextMelee_1);
		}
		if (this.nextMelee_2)
		{
			this.SpawnCreep(this.nextMelee_2);
		}
		if (this.nextMelee_3)
		{
			this.SpawnCreep(this.nextMelee_3);
		}
		if (this.nextRange_1)
		{
			this.SpawnCreep(this.nextRange_1);
		}
		if (this.Dire_nextMelee_1)
		{
			this.SpawnCreep(this.Dire_nextMelee_1);
		}
		if (this.Dire_nextMelee_2)
		{
			this.SpawnCreep(this.Dire_nextMelee_2);
		}
		if (this.Dire_nextMelee_3)
		{
			this.SpawnCreep(this.Dire_nextMelee_3);
		}
		if (this.Dire_nextRange_1)
		{
			this.SpawnCreep(this.Dire_nextRange_1);
		}
		// Every slot is emptied even if it held nothing, so the refill below starts clean and each
		// slot takes the first suitable creep in graveyard order.
		this.nextMelee_1 = null;
		this.nextMelee_2 = null;
		this.nextMelee_3 = null;
		this.nextRange_1 = null;
		this.nextSiege_1 = null;
		this.Dire_nextMelee_1 = null;
		this.Dire_nextMelee_2 = null;
		this.Dire_nextMelee_3 = null;
		this.Dire_nextRange_1 = null;
		this.Dire_nextSiege_1 = null;
		this.FillInNextWave();
	}
	
	/// <summary>
	/// Called from dota_health.Die. The creep gets a slot right away only if one for its team and
	/// type is free; otherwise it waits for the next FillInNextWave.
	/// </summary>
	public virtual void CreepDeath(UnityEngine.GameObject creep)
	{
		this.graveyard.Add(creep);
		this.CheckSlots(creep);
	}
	
	/// <summary>
	/// Team 0 creeps fill the rad slots and team 1 creeps the dire slots. A melee creep takes the
	/// first empty slot of melee 1 to 3. A creep already in the wave's three melee slots, or with
	/// an unknown type, keeps no slot, but its spawn point is only set when it gets one.
	/// </summary>
	public virtual void CheckSlots(UnityEngine.GameObject creep)
	{
		if (((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).team == 0 && ((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).creep_type == "ranged" && !(this.nextRange_1))
		{
			this.nextRange_1 = creep;
			((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_rad_ranged;
		}
		if (((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).team == 0 && ((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).creep_type == "siege" && !(this.nextSiege_1))
		{
			this.nextSiege_1 = creep;
			((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_rad_siege;
		}
		if (((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).team == 0 && ((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).creep_type == "melee")
		{
			if (!(this.nextMelee_1))
			{
				this.nextMelee_1 = creep;
				((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_rad_melee1;
			}
			else
			{
				if (!(this.nextMelee_2))
				{
					this.nextMelee_2 = creep;
					((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_rad_melee2;
				}
				else
				{
					if (!(this.nextMelee_3))
					{
						this.nextMelee_3 = creep;
						((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_rad_melee3;
					}
				}
			}
		}
		if (((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).team == 1 && ((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).creep_type == "ranged" && !(this.Dire_nextRange_1))
		{
			this.Dire_nextRange_1 = creep;
			((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_dire_ranged;
		}
		if (((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).team == 1 && ((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).creep_type == "siege" && !(this.Dire_nextSiege_1))
		{
			this.Dire_nextSiege_1 = creep;
			((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_dire_siege;
		}
		if (((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).team == 1 && ((dota_AI_creep) creep.GetComponent(typeof(dota_AI_creep))).creep_type == "melee")
		{
			if (!(this.Dire_nextMelee_1))
			{
				this.Dire_nextMelee_1 = creep;
				((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_dire_melee1;
			}
			else
			{
				if (!(this.Dire_nextMelee_2))
				{
					this.Dire_nextMelee_2 = creep;
					((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_dire_melee2;
				}
				else
				{
					if (!(this.Dire_nextMelee_3))
					{
						this.Dire_nextMelee_3 = creep;
						((dota_health) creep.GetComponent(typeof(dota_health))).my_spawn = this.spawn_dire_melee3;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rescans the whole graveyard in list order, so the oldest dead creeps get the freed slots
	/// first.
	/// </summary>
	public virtual void FillInNextWave()
	{
		UnityEngine.Debug.Log("attempting to fill next wave positions");
		int i = 0;
		for (i = 0; i < this.graveyard.Count; i++)
		{
			UnityEngine.GameObject creep = (UnityEngine.GameObject) this.graveyard[i];
			this.CheckSlots(creep);
		}
	}
	
}
