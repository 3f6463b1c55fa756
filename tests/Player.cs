/*
 * Checks the player's input on the loaded lane: taps that pick or deny targets, walking, stopping
 * and camera drags. It also covers last-hit gold and streaks, early and late shots, xp and levels,
 * uphill misses and sound switching. Loaded reaches the lane without pressing play, so no wave
 * runs. Revive places a pooled creep exactly where a test needs it. Until, Popped and Count read
 * the frame loop, the live text meshes and the engine log to see what resulted.
 */
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;

// The player's taps and drags, and the rules behind them.
// The lane is loaded but play is not pressed, so no wave runs; creeps are revived where a test needs them.
public class Player
{
	/// <summary>
	/// The two-second wait covers the hero's arrival after start, which Menu.cs times at under 1.8
	/// seconds.
	/// </summary>
	static void Loaded() { Program.Start(); Play.Do("click start_button", "wait 2"); }

	static dota_health Health(string name) { return GameObject.Find(name).GetComponent<dota_health>(); }

	// Back from the pool, standing still (a dead creep's AI and movement stay off).
	static dota_health Revive(string name, Vector3 at, float health)
	{
		dota_health creep = Health(name);
		// Position and health are set after Respawn so they override whatever Respawn assigns.
		creep.Respawn();
		creep.transform.position = at;
		creep.health = health;
		return creep;
	}

	static dota_movement Hero { get { return Play.Hero.GetComponent<dota_movement>(); } }

	static dota_kills_xp Kills { get { return Play.Hero.GetComponent<dota_kills_xp>(); } }

	/// <summary>
	/// Runs at most 500 frames, so a condition that never comes true ends the wait without hanging
	/// the test.
	/// </summary>
	static void Until(System.Func<bool> done) { for (int i = 0; i < 500 && !done(); i++) Engine.Frame(); }

	/// <summary>
	/// Floating texts such as "+$40" or "Denied!" are live objects with a TextMesh, so a pop-up is
	/// found by its exact text.
	/// </summary>
	static bool Popped(string text) { return Engine.Live().Any(g => g.GetComponent<TextMesh>() && g.GetComponent<TextMesh>().text == text); }

	static int Count(string line) { return Engine.log.Count(l => l == line); }

	[Fact]
	public void Taps_attack_and_select_enemies_walk_stop_and_deny_only_below_half()
	{
		Loaded();
		dota_health dire = Revive("Dire melee 1", new Vector3(-8, 1, 12), 550), own = Revive("Radiant melee 1", new Vector3(-16, 1, 12), 550);
		Renderer look = dire.anim_mesh.transform.FindChild("base").renderer;
		Play.Do(Play.Tap(dire.transform.position), "wait 0.04");
		Assert.Same(dire.gameObject, Hero.go_enemy);
		Assert.True(dire.b_selected);
		// Right after the tap the creep wears its flash material. By 0.2 seconds later it has a
		// red outline shader.
		Assert.Same(dire.flash_mat, look.material);
		Play.Do("wait 0.2");
		Assert.Equal("Toon/Basic Outline", look.material.shader.name);
		Assert.Equal(Color.red, look.material.GetColor("_OutlineColor"));

		Vector3 ground = new Vector3(-14, 1, 18);
		Play.Do(Play.Tap(ground), "wait 1.5");
		Assert.False(dire.b_selected);
		Assert.Null(Hero.go_enemy);
		Assert.True((GameObject.Find("marker").transform.position - ground).magnitude < 0.1f);
		Assert.True((Play.Hero.transform.position - ground).magnitude < 0.5f);

		// The tap at 100 100 comes while the hero walks, and it logs "stop!". The hero then stays
		// put for a full second.
		Play.Do(Play.Tap(new Vector3(-20, 1, 20)), "wait 0.1", "tap 100 100");
		Assert.Contains("stop!", Engine.log);
		Vector3 stopped = Play.Hero.transform.position;
		Play.Do("wait 1");
		Assert.True((Play.Hero.transform.position - stopped).magnitude < 0.01f);

		// At full health 550 an own creep cannot be targeted. At 270, just under half of 550
		// (275), it can be denied and shows a green outline.
		Play.Do(Play.Tap(own.transform.position));
		Assert.Null(Hero.go_enemy);
		own.health = 270;
		Play.Do(Play.Tap(own.transform.position), "wait 0.3");
		Assert.Same(own.gameObject, Hero.go_enemy);
		Assert.Equal(Color.green, own.anim_mesh.transform.FindChild("base").renderer.material.GetColor("_OutlineColor"));
	}

	[Fact]
	public void Taps_count_within_the_window_pick_enemies_within_reach_and_walk_only_on_walkable_ground()
	{
		Loaded();
		dota_health dire = Revive("Dire melee 1", new Vector3(-8, 1, 12), 550);
		// A tap 2.9 units from the creep misses it and one 2.6 away picks it, so the pick reach
		// lies between the two.
		Play.Do(Play.Tap(dire.transform.position + new Vector3(0, 0, 2.9f)));
		Assert.Null(Hero.go_enemy);
		Play.Do(Play.Tap(dire.transform.position + new Vector3(0, 0, 2.6f)));
		Assert.Same(dire.gameObject, Hero.go_enemy);

		Vector3 marker = GameObject.Find("marker").transform.position;
		string[] press = Play.Tap(new Vector3(-14, 1, 18)).Split(' ');
		// A drag that starts and ends on the same point does not count as a tap, so the marker
		// stays where it was.
		Play.Do(string.Join(" ", "drag", press[1], press[2], press[1], press[2]));
		Assert.Equal(marker, GameObject.Find("marker").transform.position);

		// A tap on this raised ground logs "un-walkable ground!" and keeps the current target.
		Play.Do(Play.Tap(new Vector3(-22, 3.9f, 0)));
		Assert.Contains("un-walkable ground!", Engine.log);
		Assert.Same(dire.gameObject, Hero.go_enemy);
	}

	[Fact]
	public void A_drag_pans_the_camera_which_eases_there()
	{
		Loaded();
		dota_camera camera = Play.Get<dota_camera>("Main Camera");
		Vector3 start = camera.transform.position;
		// The drag goes 100 pixels left and 60 down. It moves the desired position by 2 to 4 in x
		// and 1 to 2.4 in z, while the camera itself is still partway there.
		Play.Do("drag 640 360 540 300");
		Assert.InRange(camera.desired_position.x - start.x, 2, 4);
		Assert.InRange(camera.desired_position.z - start.z, 1, 2.4f);
		Assert.InRange(camera.transform.position.x, start.x + 0.1f, camera.desired_position.x - 0.1f);
		Play.Do("wait 2");
		Assert.Equal(camera.desired_position.x, camera.transform.position.x, 1);

		// Past the lane's far end the ray hits nothing: a tap there does nothing, a drag there still pans.
		camera.transform.position = camera.desired_position = new Vector3(-12, 19, 80);
		Vector3 marker = GameObject.Find("marker").transform.position;
		Play.Do("tap 640 715", "drag 300 715 900 715");
		Assert.Equal(marker, GameObject.Find("marker").transform.position);
		Assert.True(camera.desired_position.x < -20);
		Assert.DoesNotContain(Engine.log, line => line.StartsWith("NullReferenceException"));
	}

	[Fact]
	public void Last_hits_pay_gold_by_streak_denies_count_and_other_kills_break_the_streak()
	{
		Loaded();
		int[] paid = new int[2];
		for (int i = 0; i < 2; i++)
		{
			// At 30 health one hit kills, so each kill is the hero's last hit.
			dota_health creep = Revive("Dire melee " + (i + 1), new Vector3(-9, 1, 14), 30);
			int gold = Kills.our_gold;
			Play.Do(Play.Tap(creep.transform.position));
			Until(() => creep.dead);
			paid[i] = Kills.our_gold - gold;
			Assert.True(Popped("+$" + paid[i]));
		}
		// The second payout is twice a whole base amount, so it falls in 72 to 94, double the
		// first kill's 36 to 47, and it is even.
		Assert.InRange(paid[0], 36, 47);
		Assert.InRange(paid[1], 72, 94);
		Assert.Equal(0, paid[1] % 2);
		Assert.Equal(2, Kills.i_lasthits);
		Assert.Equal(0, Play.Game.i_late_misses);
		Play.Do("wait 0.1");
		Assert.Equal("x2", Play.Text("streak_label"));
		Assert.True(Play.Get<iGUIElement>("streak_container").enabled);

		dota_health own = Revive("Radiant melee 1", new Vector3(-9, 1, 14), 100);
		Play.Do(Play.Tap(own.transform.position));
		Until(() => own.dead);
		Assert.True(Popped("Denied!"));
		Assert.Equal(1, Kills.i_denies);
		// A deny adds to the deny count but leaves the kill streak at 2.
		Assert.Equal(2, Kills.i_killStreak);

		// A Dire creep dying far from the hero, not killed by the hero, resets the streak to 0 and
		// plays streak_end.
		Revive("Dire melee 3", new Vector3(-30, 1, 14), 550).health = 0;
		Play.Do("wait 0.1");
		Assert.Equal(0, Kills.i_killStreak);
		Assert.Contains("sound: streak_end", Engine.log);
	}

	[Fact]
	public void Early_and_late_shots_pop_count_and_show_on_the_end_screen()
	{
		Loaded();
		dota_health early = Revive("Dire melee 1", new Vector3(-9, 1, 14), 80);
		Play.Do(Play.Tap(early.transform.position));
		// At 80 health the first hit only wounds, which counts as an early miss.
		Until(() => early.health < 80);
		Assert.True(Popped("Too Early!"));
		Assert.Equal(1, Play.Game.i_early_misses);

		dota_health late = Revive("Dire melee 2", new Vector3(-15, 1, 14), 550);
		Play.Do(Play.Tap(late.transform.position));
		// The creep is killed only once a shot is flying at it, so that shot arrives too late.
		Until(() => Engine.Live().Any(g => g.GetComponent<dota_projectile>() && g.GetComponent<dota_projectile>().go_target == late.gameObject));
		late.health = 0;
		Play.Do("wait 0.3");
		Assert.True(Popped("Too Slow!"));
		Assert.Equal(1, Play.Game.i_late_misses);

		Kills.our_gold = 900;
		Play.Game.EndGame();
		Assert.StartsWith("Early Miss:1   =  ", Play.Text("early_count"));
		Assert.StartsWith("Late Miss:  1   =  ", Play.Text("late_count"));
		Play.Do("wait 0.1");
		// The gold count rolls up: 0.1 seconds after EndGame it is between 1 and 899, and after 5
		// more seconds it reads the full 900.
		Assert.InRange(int.Parse(Play.Text("gold_count_label")), 1, 899);
		Play.Do("wait 5");
		Assert.Equal("900", Play.Text("gold_count_label"));
	}

	[Fact]
	public void Shots_fly_in_game_time_and_hit_at_five_times_speed()
	{
		Loaded();
		dota_health target = Revive("Dire melee 1", Play.Hero.transform.position + new Vector3(0, 0, 10), 550);
		// Key 3 sets the time scale to 5, and the shot must land within the half-second wait.
		Play.Do("key 3", Play.Tap(target.transform.position), "wait 0.5");
		Assert.True(target.health < 550);
	}

	[Fact]
	public void Creeps_dying_near_the_hero_give_xp_by_type_and_level_it_up()
	{
		Loaded();
		dota_health hero = Play.Hero.GetComponent<dota_health>();
		int strength = hero.strength;
		// Three Dire melee creeps and the Dire ranged die at once near the hero, which is not yet
		// enough for level 2.
		for (int i = 1; i <= 3; i++) Revive("Dire melee " + i, new Vector3(-14 + i, 1, 10), 0);
		Revive("Dire ranged", new Vector3(-12, 1, -5), 0);
		Play.Do("wait 0.1");
		Assert.Equal(1, Kills.our_level);
		dota_health denied = Revive("Radiant melee 1", new Vector3(-12, 1, 10), 0);
		// The creep is credited to its own side's melee 2, making it a deny. Its xp tips the hero
		// to level 2, which adds 1 strength and sets agility 1, intelligence 2 and skill points 1.
		denied.go_attacker = GameObject.Find("Radiant melee 2");
		Play.Do("wait 0.1");
		Assert.Equal(2, Kills.our_level);
		Assert.Equal(strength + 1, hero.strength);
		Assert.Equal(new[] { 1, 2, 1 }, new[] { hero.agility, hero.intell, hero.skill_points });
	}

	[Fact]
	public void Uphill_shots_roll_misses_and_level_shots_always_hit()
	{
		Loaded();
		dota_health target = Revive("Dire melee 1", new Vector3(-9, 1, 14), 550);
		// The first seed from 0 up whose first Random.Range(0, 100) draw is above 60 is picked.
		// Reseeding before each Impact makes both shots draw that same number, so only the uphill
		// flag differs.
		int seed = Enumerable.Range(0, 100).First(s => { Random.InitState(s); return Random.Range(0, 100) > 60; });
		foreach (bool uphill in new[] { true, false })
		{
			dota_projectile shot = ((GameObject)Object.Instantiate(Levels.projectile, target.transform.position, Quaternion.identity)).GetComponent<dota_projectile>();
			shot.SetFierer(Play.Hero);
			shot.SetTarget(target.gameObject);
			shot.b_uphill = uphill;
			Random.InitState(seed);
			shot.Impact();
			Assert.Equal(uphill, target.health == 550);
		}
	}

	[Fact]
	public void The_hero_misses_some_shots_up_the_bank_and_none_on_level_ground()
	{
		foreach (bool bank in new[] { true, false })
		{
			Loaded();
			Play.Hero.transform.position = new Vector3(0, 1, 4);
			dota_health target = Revive("Dire melee 1", new Vector3(0, 1, bank ? 8 : 0), 5000);
			// The hero stands at z 4 and shoots for 30 seconds at a target on the bank (z 8) or on
			// level ground (z 0). Every impact sound without a pain sound is a miss.
			Play.Do("wait 0.1", Play.Tap(target.transform.position), "wait 30");
			int impacts = Count("sound: impact"), hits = Count("sound: melee_pain");
			Assert.True(impacts > 15);
			Assert.Equal(bank, hits < impacts);
			Assert.True(hits > 0);
		}
	}

	[Fact]
	public void Sounds_play_through_the_sound_manager_unless_switched_off()
	{
		foreach (bool on in new[] { true, false })
		{
			Program.Start();
			// The sounds switch in options turns every sound off for the round that follows.
			if (!on) Play.Do("click options_button", "click sounds_switch", "click main_menu_from_options_button");
			Play.Do("click start_button", "wait 2");
			dota_health target = Revive("Dire melee 1", new Vector3(-9, 1, 14), 40);
			Play.Do(Play.Tap(new Vector3(-12, 1, 6)), "wait 2", Play.Tap(target.transform.position), "wait 3");
			// The hero is set down at the river's height of 0.3 so the next walk plays wet
			// footsteps.
			Play.Hero.transform.position = new Vector3(-12, 0.3f, -8);
			Play.Do(Play.Tap(new Vector3(-12, 1, -4)), "wait 3");
			foreach (string sound in new[] { "click", "footstep", "wet_footstep", "hero_pre_fire", "hero_attack", "impact", "melee_pain", "melee_death" })
				Assert.True(on == Engine.log.Contains("sound: " + sound), sound);
		}
	}
}
