/*
 * Checks the round from the horn to time up: creep waves and their reuse from the graveyard, siege
 * timing, the timer label, damage by armor and type, tower range, creep marching and crowding,
 * ground height, and the hero's death and respawn. Most tests start from AfterHorn, which presses
 * play and waits past the horn. Hold switches off a creep's AI and movement so the test alone
 * places it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The round, lane combat and the hero's death, and the rules they rest on.
public class Round
{
	static GameObject Unit(string name) { return GameObject.Find(name); }

	static dota_health Health(string name) { return Unit(name).GetComponent<dota_health>(); }

	// Holds a creep where the test puts it.
	static GameObject Hold(string name, Vector3 position)
	{
		GameObject creep = Unit(name);
		creep.GetComponent<dota_AI_creep>().enabled = creep.GetComponent<dota_movement>().enabled = false;
		creep.transform.position = position;
		return creep;
	}

	static void AfterHorn() { Play.Lane(); Play.Do("wait 4.1"); }

	[Fact]
	public void Round_horn_waves_sieges_timer_and_time_up()
	{
		Play.Lane();
		Play.Do("wait 3.9");
		Assert.DoesNotContain("the battle begins!", Engine.log);
		Play.Do("wait 0.2");
		Assert.Contains("the battle begins!", Engine.log);
		foreach (string side in new[] { "Radiant", "Dire" })
		{
			Assert.Equal(4, Engine.Live().Count(g => g.name.StartsWith(side) && g.GetComponent<dota_AI_creep>() && !g.GetComponent<dota_health>().dead));
			Assert.True(Health(side + " siege").dead);
		}
		Assert.Equal("4:59", Play.Text("TimeLabel"));
		// A second wave comes 30 seconds after the horn, at 3.9 + 0.2 + 29.8 = 33.9 seconds after
		// play (only one so far), and it has arrived by 34.1.
		Play.Do("wait 29.8");
		Assert.Single(Engine.log, l => l == "spawning creepas");
		Play.Do("wait 0.2");
		Assert.Equal(2, Engine.log.Count(l => l == "spawning creepas"));
		Assert.Contains(Engine.log, l => l == "sound: melee_death");
		// About 180 seconds after the horn the first siege pair has come. About 300 seconds after
		// it, the timer shows TIME UP, the end screen opens and time slows to 0.01.
		Play.Do("wait 150");
		Assert.Equal(1, Play.Game.i_sieges);
		Play.Do("wait 120");
		Assert.Equal("TIME UP!", Play.Text("TimeLabel"));
		Assert.True(Play.Shown("end_container"));
		Assert.StartsWith("Last-Hits:  0", Play.Text("lasthit_count"));
		Assert.Equal(0.01f, Time.timeScale);
	}

	[Fact]
	public void Timer_shows_minutes_and_two_digit_seconds()
	{
		AfterHorn();
		// The labels fit a five-minute countdown cut to whole seconds: 300 - 175.5 = 124.5 gives
		// 2:04, and 300 - 100.5 = 199.5 gives 3:19.
		Play.Game.f_gameStarTime = Time.time - 175.5f;
		Play.Do("wait 0.02");
		Assert.Equal("2:04", Play.Text("TimeLabel"));
		Play.Game.f_gameStarTime = Time.time - 100.5f;
		Play.Do("wait 0.02");
		Assert.Equal("3:19", Play.Text("TimeLabel"));
	}

	[Fact]
	public void Dead_creeps_fill_the_next_wave_slots_and_are_reused()
	{
		Play.Lane();
		dota_game game = Play.Game;
		// Before the horn all ten creeps lie in the graveyard, each tied to its next slot. A wave
		// revives every melee and ranged creep at its slot's spawn point and leaves the two
		// sieges.
		Assert.Equal(10, game.graveyard.Count);
		Assert.Same(Unit("Radiant melee 3"), game.nextMelee_3);
		Assert.Same(game.spawn_dire_ranged, Health("Dire ranged").my_spawn);
		Assert.Same(Unit("Dire siege"), game.Dire_nextSiege_1);
		game.SpawnCreepWave();
		Assert.Equal(2, game.graveyard.Count);
		Assert.False(Health("Radiant melee 3").dead);
		Assert.Equal(game.spawn_rad_melee3.position, Unit("Radiant melee 3").transform.position);
		Assert.Null(game.nextMelee_1);
		Assert.Same(Unit("Radiant siege"), game.nextSiege_1);
		// A creep killed after the wave fills the first empty melee slot, takes that slot's spawn
		// and rejoins the graveyard.
		Health("Radiant melee 2").health = 0;
		Play.Do("wait 0.02");
		Assert.Same(Unit("Radiant melee 2"), game.nextMelee_1);
		Assert.Same(game.spawn_rad_melee1, Health("Radiant melee 2").my_spawn);
		Assert.Equal(3, game.graveyard.Count);
		game.SpawnCreepWave();
		Play.Do("wait 3");
		Assert.InRange(Unit("Radiant melee 2").transform.position.x, -30, 30);
	}

	[Fact]
	public void Siege_pairs_come_at_180_390_and_600_seconds_after_the_horn()
	{
		AfterHorn();
		dota_game game = Play.Game;
		// 179.9 seconds, plus the 0.02 wait, is still before 180. The next 0.1 seconds passes it.
		// Each later siege is checked 0.4 seconds before and 0.1 after its mark, and none comes
		// after 600.
		game.f_hornTime = Time.time - 179.9f;
		Play.Do("wait 0.02");
		Assert.Equal(0, game.i_sieges);
		Play.Do("wait 0.1");
		Assert.Equal(1, game.i_sieges);
		Assert.False(Health("Dire siege").dead);
		foreach (int seconds in new[] { 390, 600 })
		{
			game.f_hornTime = Time.time - seconds + 0.5f;
			Play.Do("wait 0.1");
			Assert.Equal(seconds == 390 ? 1 : 2, game.i_sieges);
			Play.Do("wait 0.5");
			Assert.Equal(seconds == 390 ? 2 : 3, game.i_sieges);
		}
		Play.Do("wait 1");
		Assert.Equal(3, game.i_sieges);
	}

	[Fact]
	public void Damage_goes_by_armor_damage_type_and_target()
	{
		AfterHorn();
		// Armor 2.08 reduces damage by 0.06 x 2.08 / (1 + 0.06 x 2.08), about 0.111, for both
		// creep and hero. The tower's reduction is 1.2 / 2.2, about 0.545.
		float creepArmor = 0.06f * 2.08f / (1 + 0.06f * 2.08f), towerArmor = 1.2f / 2.2f;
		var cases = new[] {
			new { target = "Dire melee 1", type = "normal", factor = 1 - creepArmor },
			new { target = "Dire melee 1", type = "pure", factor = 1f },
			new { target = "Dire melee 1", type = "piercing", factor = (1 - creepArmor) * 1.5f },
			new { target = "Hero", type = "piercing", factor = (1 - creepArmor) * 0.5f },
			new { target = "Hero", type = "siege", factor = (1 - creepArmor) * 0.75f },
			new { target = "Tower_Dire", type = "siege", factor = (1 - towerArmor) * 1.5f },
			new { target = "Tower_Dire", type = "hero", factor = (1 - towerArmor) * 0.5f },
		};
		foreach (var hit in cases)
		{
			dota_health target = Health(hit.target);
			target.health = 500;
			// Seeding with 3 before the expected roll and again before the hit makes the expected
			// roll the same draw the hit makes, so the damage taken matches to two decimals.
			Random.InitState(3);
			float roll = Random.Range(58f, 47f);
			Random.InitState(3);
			target.BasicAttackHit(47, 58, Play.Hero, hit.type);
			Assert.Equal(roll * hit.factor, 500 - target.health, 2);
		}
	}

	[Fact]
	public void Tower_shoots_enemies_only_within_its_range()
	{
		AfterHorn();
		dota_tower tower = Play.Get<dota_tower>("Rad_Tower");
		// The tower's reach ends between z -12.7 and -12.5 at this x. About one second after the
		// creep leaves reach, the tower drops its target.
		GameObject creep = Hold("Dire melee 1", new Vector3(-22, 1, -12.7f));
		Assert.Null(tower.FindClosestEnemy());
		creep.transform.position = new Vector3(-22, 1, -12.5f);
		Assert.Same(creep, tower.FindClosestEnemy());
		Play.Do("wait 3");
		Assert.Same(creep, tower.go_target);
		Assert.Same(tower.gameObject, creep.GetComponent<dota_health>().go_attacker);
		creep.transform.position = new Vector3(-22, 1, -13);
		Play.Do("wait 1.1");
		Assert.Null(tower.go_target);
	}

	[Fact]
	public void Creeps_march_on_the_enemy_tower_then_fight_and_die()
	{
		AfterHorn();
		Play.Do("wait 1.5");
		Assert.Same(Unit("Tower_Dire"), Play.Get<dota_AI_creep>("Radiant melee 1").go_target);
		Play.Do("wait 25");
		// The creep must have been killed by a unit of the other team, play its death animation
		// and be back in the graveyard.
		dota_health fallen = Engine.Live().Select(g => g.GetComponent<dota_health>()).First(h => h && h.dead && h.GetComponent<dota_AI_creep>() && h.go_attacker);
		Assert.NotEqual(fallen.team, fallen.go_attacker.GetComponent<dota_health>().team);
		Assert.Equal("Die_Creep", fallen.anim_mesh.animation.playing);
		Assert.Contains(fallen.gameObject, Play.Game.graveyard.Cast<GameObject>());
		Play.Do("wait 2.5");
		// 2.5 seconds later a still-dead creep has been moved out to x 2000, unless a wave has
		// already revived it.
		Assert.True(fallen.dead && fallen.transform.position.x == 2000 || !fallen.dead);
	}

	[Fact]
	public void Crowded_creeps_push_apart_and_units_follow_the_ground()
	{
		AfterHorn();
		GameObject one = Hold("Radiant melee 1", new Vector3(0, 1, 0)), two = Hold("Radiant melee 2", new Vector3(0.2f, 1, 0));
		Play.Do("wait 0.5");
		Assert.True((one.transform.position - two.transform.position).magnitude > 1);
		GameObject bank = Hold("Radiant melee 3", new Vector3(0, 1, 8)), river = Hold("Radiant ranged", new Vector3(0, 1, -10));
		Play.Do("wait 3");
		// Held units still follow the ground: on the bank at z 8 a creep settles at height 2.5 on
		// layer 2, and in the river at z -10 at 0.3 on layer 0.
		Assert.Equal(2.5f, bank.transform.position.y, 1);
		Assert.Equal(2, bank.GetComponent<dota_height_regulator>().height_layer);
		Assert.Equal(0.3f, river.transform.position.y, 1);
		Assert.Equal(0, river.GetComponent<dota_height_regulator>().height_layer);
	}

	[Fact]
	public void Hero_death_ends_the_game_and_the_respawn_clock_brings_it_back()
	{
		Play.Lane();
		dota_health hero = Play.Hero.GetComponent<dota_health>();
		hero.transform.position = Vector3.zero;
		hero.health = 0;
		Play.Do("wait 0.02");
		Assert.True(Play.Shown("end_container"));
		// The end screen slows time to 0.01, and key 1 restores scale 1 so the respawn clock runs.
		// The hero returns to its spawn between 39.5 and 40.1 seconds, or within 10.1 once the
		// spawn time is set to 10.
		Play.Do("key 1", "wait 39.5");
		Assert.True(hero.dead);
		Play.Do("wait 0.6");
		Assert.False(hero.dead);
		Assert.Equal(hero.my_spawn.position, hero.transform.position);
		hero.hero_visuals.GetComponent<dota_hero_respawn>().ChangeSpawnTime(10);
		hero.health = 0;
		Play.Do("key 1", "wait 10.1");
		Assert.False(hero.dead);
	}
}
