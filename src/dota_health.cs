/// <summary>
/// Tracks one unit's health and attributes and handles its damage, regeneration, death and respawn.
/// BasicAttackHit lowers health and records the attacker. Update sees health at or below zero and
/// starts the Die coroutine, which credits the attacker, gives XP to nearby heroes and, for a
/// creep, reports to dota_game so the creep joins the respawn pool. dota_game later calls Respawn
/// to bring it back at the spawn point it assigned. Update also drives selection feedback: a short
/// material flash, then a colored outline until the unit is deselected.
/// </summary>
[System.Serializable]
public class dota_health : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip pain_sound;
	public UnityEngine.AudioClip death_sound;
	/// <summary>
	/// Off-map spot where Die parks a dead unit after its death animation.
	/// </summary>
	private UnityEngine.Vector3 v3_graveyard;
	public UnityEngine.GameObject anim_mesh;
	public UnityEngine.GameObject splat;
	/// <summary>
	/// False until the first Die, so the first death plays no sound.
	/// </summary>
	private bool past_first_death;
	public UnityEngine.Material flash_mat;
	public UnityEngine.Shader selected_shader;
	public UnityEngine.Shader original_shader;
	public UnityEngine.Material normal_mat;
	public UnityEngine.Texture2D base_texture;
	public int strength;
	public int agility;
	public int intell;
	public int skill_points;
	public int str_gain;
	public int agi_gain;
	public int int_gain;
	public int team;
	public float health;
	public float max_health;
	public float armor;
	public bool b_isHero;
	public bool b_isTower;
	public UnityEngine.GameObject GUIBars;
	public float mana;
	public float regen;
	public bool dead;
	private float f_regenTime;
	private float f_regenDelay;
	public UnityEngine.GameObject hero_visuals;
	private UnityEngine.GameObject game_manager;
	public UnityEngine.GameObject go_attacker;
	/// <summary>
	/// Selection state: b_isFlashing while the flash coroutine runs, b_flashed once it has
	/// finished, b_Outlined while the outline shader is on.
	/// </summary>
	private bool b_isFlashing;
	private bool b_flashed;
	private bool b_Outlined;
	public bool b_selected;
	public UnityEngine.Transform my_spawn;
	/// <summary>
	/// Compared with the squared distance in GiveXPToHeros, so the real XP radius is about 17.3
	/// units.
	/// </summary>
	private float xp_range;
	public dota_health()
	{
		// The gains are cast to int, so 1.7 becomes 1 and 2.4 becomes 2 per level.
		float grow = 1.7f;
		float grow2 = 2.4f;
		this.v3_graveyard = new UnityEngine.Vector3(2000, -3000, 0);
		this.str_gain = (int) grow;
		this.agi_gain = (int) grow;
		this.int_gain = (int) grow2;
		this.health = 550;
		this.max_health = 550;
		this.armor = 2.08f;
		this.regen = 0.5f;
		this.f_regenDelay = 1;
		this.xp_range = 300;
	}
	
	public virtual void Start()
	{
		// Towers skip the shader setup, so Outline and SelectedFlash must not run on a tower.
		if (!(this.b_isTower))
		{
			this.selected_shader = UnityEngine.Shader.Find("Toon/Basic Outline");
			this.original_shader = this.anim_mesh.transform.FindChild("base").renderer.material.shader;
			this.normal_mat = this.anim_mesh.transform.FindChild("base").renderer.material;
		}
		this.f_regenTime = UnityEngine.Time.time + this.f_regenDelay;
		this.game_manager = UnityEngine.GameObject.Find("DOTA_GAME");
		// Each strength point adds 19 health to both values; strength 10 turns 550 into 740.
		this.max_health += this.strength * 19;
		this.health += this.strength * 19;
	}
	
	public virtual System.Collections.IEnumerator SelectedFlash()
	{
		// A second call during a running flash exits at once, so only one flash runs at a time.
		if (!(this.b_isFlashing))
		{
			this.b_isFlashing = true;
			// The material swaps back to normal_mat afterwards, the same material Start cached, so
			// later shader changes apply to it.
			this.anim_mesh.transform.FindChild("base").renderer.material = this.flash_mat;
			if (!(this.dead))
			{
				this.GUIBars.guiTexture.color = UnityEngine.Color.white;
				UnityEngine.Color color = this.GUIBars.guiTexture.color;
				color.a = 0.6f;
				this.GUIBars.guiTexture.color = color;
			}
			yield return new UnityEngine.WaitForSeconds(0.1f);
			this.anim_mesh.transform.FindChild("base").renderer.material = this.normal_mat;
			this.b_flashed = true;
			this.b_isFlashing = false;
		}
		else
		{
			yield break;
		}
	}
	
	public virtual void Outline(bool yes, bool enemy)
	{
		// Each branch also checks b_Outlined, so calling this every frame, as Update does, changes
		// the material only once per state change.
		if (yes == true && !(this.b_Outlined))
		{
			this.anim_mesh.transform.FindChild("base").renderer.material.shader = this.selected_shader;
			// Enemy units (Update passes team 1 as enemy) get a red outline and tint; others get
			// green.
			if (enemy == true)
			{
				this.anim_mesh.transform.FindChild("base").renderer.material.SetColor("_OutlineColor", UnityEngine.Color.red);
				this.anim_mesh.transform.FindChild("base").renderer.material.SetColor("_Color", UnityEngine.Color.red);
			}
			else
			{
				this.anim_mesh.transform.FindChild("base").renderer.material.SetColor("_OutlineColor", UnityEngine.Color.green);
				this.anim_mesh.transform.FindChild("base").renderer.material.SetColor("_Color", UnityEngine.Color.green);
			}
			this.anim_mesh.transform.FindChild("base").renderer.material.SetFloat("_Outline", 0.0025f);
			this.b_Outlined = true;
		}
		else
		{
			if (yes == false && this.b_Outlined)
			{
				this.anim_mesh.transform.FindChild("base").renderer.material.shader = this.original_shader;
				this.b_Outlined = false;
				if (!(this.dead))
				{
					this.GUIBars.guiTexture.color = UnityEngine.Color.black;
					UnityEngine.Color color = this.GUIBars.guiTexture.color;
					color.a = 0.2f;
					this.GUIBars.guiTexture.color = color;
				}
			}
		}
	}
	
	public virtual void GiveXPToHeros()
	{
		UnityEngine.GameObject[] Heros = UnityEngine.GameObject.FindGameObjectsWithTag("Hero");
		int heroCount = Heros.Length;
		for (int i = 0; i < heroCount; i++)
		{
			UnityEngine.GameObject hero = Heros[i];
			UnityEngine.Vector3 offset = hero.transform.position - this.transform.position;
			float sqrLen = offset.sqrMagnitude;
			// Heroes and towers award no XP. Only creeps within range do, by type: ranged 41,
			// melee 62, siege 88, or 18 for any deny. A creep with no recorded attacker counts as
			// a normal kill.
			if (sqrLen < this.xp_range && !(this.b_isHero) && !(this.b_isTower))
			{
				string type = ((dota_AI_creep) this.gameObject.GetComponent(typeof(dota_AI_creep))).creep_type;
				bool b_isDeny = false;
				if (this.go_attacker)
				{
					// A deny is a kill by a unit on the creep's own team.
					if (((dota_health) this.go_attacker.GetComponent(typeof(dota_health))).team == this.team)
					{
						b_isDeny = true;
					}
					else
					{
						b_isDeny = false;
					}
				}
				if (type == "ranged")
				{
					if (!(b_isDeny))
					{
						((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).AwardXP(41);
					}
					else
					{
						((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).AwardXP(18);
					}
				}
				else
				{
					if (type == "melee")
					{
						if (!(b_isDeny))
						{
							((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).AwardXP(62);
						}
						else
						{
							((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).AwardXP(18);
						}
					}
					else
					{
						if (type == "siege")
						{
							if (!(b_isDeny))
							{
								((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).AwardXP(88);
							}
							else
							{
								((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).AwardXP(18);
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void LevelUp()
	{
		// Each level adds the fixed gains from the constructor and one skill point.
		this.strength += this.str_gain;
		this.agility += this.agi_gain;
		this.intell += this.int_gain;
		this.skill_points++;
	}
	
	public virtual void Update()
	{
		if (this.b_selected == true)
		{
			// On selection the flash runs first; once b_flashed is set, the outline takes over on
			// the next frames.
			if (!(this.b_isFlashing) && !(this.b_flashed) && !(this.b_Outlined))
			{
				this.StartCoroutine_Auto(this.SelectedFlash());
			}
			if (this.b_flashed == true)
			{
				if (this.team == 1)
				{
					this.Outline(true, true);
				}
				else
				{
					this.Outline(true, false);
				}
			}
		}
		else
		{
			// Clearing b_flashed makes the next selection flash again.
			if (this.b_flashed == true)
			{
				this.b_flashed = false;
			}
			if (this.b_Outlined == true)
			{
				this.Outline(false, false);
			}
		}
		// Regen fires once per f_regenDelay and adds regen percent of current health, not of max:
		// 550 health gains 2.75.
		if (UnityEngine.Time.time > this.f_regenTime && this.health < this.max_health)
		{
			this.health += this.health * this.regen * 0.01f;
			this.f_regenTime = UnityEngine.Time.time + this.f_regenDelay;
		}
		// Die sets dead at once, so this starts only one death coroutine.
		if (this.health <= 0 && !(this.dead))
		{
			this.StartCoroutine_Auto(this.Die());
		}
	}
	
	public virtual void BasicAttackHit(float max, float min, UnityEngine.GameObject attacker, string type)
	{
		// Damage is uniform between min and max.
		float truedamage = UnityEngine.Random.Range(min, max);
		float oldhealth = this.health;
		// Armor reduction is 0.06a/(1+0.06a). Armor 2.08 gives about 0.111, so 20 damage becomes
		// about 17.8 before type scaling.
		float reduction = 0.06f * this.armor / (1 + 0.06f * this.armor);
		if (this.splat)
		{
			UnityEngine.Object.Instantiate(this.splat, this.transform.position, this.transform.rotation);
		}
		float damoffset = truedamage * reduction;
		// The armor reduction is taken off every type but "pure". The siege, piercing and hero
		// types are then scaled by target kind.
		if (type != "pure")
		{
			truedamage -= damoffset;
		}
		if (type == "siege")
		{
			if (this.b_isTower)
			{
				truedamage *= 1.5f;
			}
			if (this.b_isHero)
			{
				truedamage *= 0.75f;
			}
		}
		if (type == "piercing")
		{
			if (this.b_isHero)
			{
				truedamage *= 0.5f;
			}
			if (!(this.b_isHero) && !(this.b_isTower))
			{
				truedamage *= 1.5f;
			}
		}
		if (type == "hero" && this.b_isTower)
		{
			truedamage *= 0.5f;
		}
		this.health -= truedamage;
		if (this.pain_sound)
		{
			SoundManager.playSound(this.pain_sound);
		}
		// Stored so Die and GiveXPToHeros can credit or judge the deny.
		this.go_attacker = attacker;
		// The bars get the ratio of new to previous health, not of max health.
		float hp_ratio = this.health / oldhealth;
		((dota_healthbar) this.GUIBars.GetComponent(typeof(dota_healthbar))).ChangeBars(hp_ratio, 1);
		if (this.gameObject.GetComponent(typeof(dota_AI_creep)))
		{
			((dota_AI_creep) this.gameObject.GetComponent(typeof(dota_AI_creep))).UpdateAttacker(attacker);
		}
	}
	
	/// <summary>
	/// Order matters here: the attacker gets credit and the streak resets before the creep goes
	/// back into the pool. The unit moves to the graveyard spot only after the 2.5-second death
	/// animation, unless a wave has respawned it by then.
	/// </summary>
	public virtual System.Collections.IEnumerator Die()
	{
		// Setting dead first blocks Update from starting a second Die and lets a Respawn during
		// the wait cancel the final move.
		this.dead = true;
		if (this.death_sound && this.past_first_death)
		{
			SoundManager.playSound(this.death_sound);
		}
		this.past_first_death = true;
		bool b_hero_killed = false;
		// Only a Hero-tagged killer picks the hero death animation and avoids the streak reset
		// below.
		if (this.go_attacker && this.go_attacker.tag == "Hero")
		{
			b_hero_killed = true;
		}
		if (this.go_attacker && this.go_attacker.GetComponent(typeof(dota_kills_xp)))
		{
			((dota_kills_xp) this.go_attacker.GetComponent(typeof(dota_kills_xp))).AwardKill(this.gameObject);
		}
		this.GiveXPToHeros();
		// Any team 1 unit dying to something other than a hero resets the hero's kill streak.
		if (!(b_hero_killed) && this.team == 1)
		{
			UnityEngine.GameObject hero = UnityEngine.GameObject.Find("Hero");
			((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).i_killStreak = 0;
			UnityEngine.Debug.Log("KILLSTREK = " + ((dota_kills_xp) hero.GetComponent(typeof(dota_kills_xp))).i_killStreak);
			((dota_game) this.game_manager.GetComponent(typeof(dota_game))).TellUIOurStreakOf(0);
		}
		((dota_healthbar) this.GUIBars.GetComponent(typeof(dota_healthbar))).FadeOut();
		// A hero's death ends the match at once through dota_game.EndGame.
		if (this.b_isHero)
		{
			((dota_hero_respawn) this.hero_visuals.GetComponent(typeof(dota_hero_respawn))).Die();
			((dota_height_regulator) this.gameObject.GetComponent(typeof(dota_height_regulator))).b_isAlive = false;
			((dota_game) this.game_manager.GetComponent(typeof(dota_game))).EndGame();
		}
		else
		{
			// Towers neither join the respawn pool nor reset.
			if (!(this.b_isTower))
			{
				((dota_game) this.game_manager.GetComponent(typeof(dota_game))).CreepDeath(this.gameObject);
				((dota_AI_creep) this.gameObject.GetComponent(typeof(dota_AI_creep))).FullReset();
			}
		}
		((UnityEngine.MonoBehaviour) this.gameObject.GetComponent(typeof(dota_movement))).enabled = false;
		((UnityEngine.MonoBehaviour) this.gameObject.GetComponent(typeof(dota_rangedattack))).enabled = false;
		((UnityEngine.MonoBehaviour) this.gameObject.GetComponent(typeof(dota_AI_creep))).enabled = false;
		if (this.anim_mesh)
		{
			if (b_hero_killed == true)
			{
				this.anim_mesh.animation.Play("Die_Hero");
			}
			else
			{
				this.anim_mesh.animation.Play("Die_Creep");
			}
		}
		yield return new UnityEngine.WaitForSeconds(2.5f);
		if (this.dead) this.transform.position = this.v3_graveyard;
	}
	
	public virtual void Respawn()
	{
		// my_spawn must be set, which dota_game.CheckSlots does for pooled creeps; a null value
		// throws here.
		this.transform.position = this.my_spawn.position;
		this.health = this.max_health;
		this.dead = false;
		((dota_healthbar) this.GUIBars.GetComponent(typeof(dota_healthbar))).FadeIn();
		((dota_healthbar) this.GUIBars.GetComponent(typeof(dota_healthbar))).ResetBars();
		// Health is restored to max_health, the strength-adjusted value from Start.
		this.gameObject.SetActive(true);
		if (this.b_isHero)
		{
			((dota_height_regulator) this.gameObject.GetComponent(typeof(dota_height_regulator))).b_isAlive = true;
		}
	}
	
}
