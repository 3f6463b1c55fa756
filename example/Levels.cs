// The host's level builders: level 0 is the menu, level 1 the lane. Blank placeholders stand in for art and sound.
using System.Reflection;
using iGUI;
using Pathfinding;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Engine.LoadLevel runs the builder stored under its index, so this must run before the first
	/// LoadLevel. Program.Start calls it right after Engine.Clear. An index left out makes the
	/// dictionary lookup throw.
	/// </summary>
	public static void Register()
	{
		Engine.levels[0] = Menu;
		Engine.levels[1] = Lane;
	}

	/// <summary>
	/// A null parent fails the bool test, so the object stays at the top of the hierarchy.
	/// </summary>
	static GameObject Make(string name, Vector3 position, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// The clip holds nothing but its name, which the AudioSource log prints when it plays, e.g.
	/// "sound: impact".
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	// Where each of the menu's elements sits; the rest sit on the root, the round's labels too, so that "TIME UP!" stays in sight.
	static readonly string[][] menuLayout = {
		new[] { "main_container", "title_text", "start_button", "options_button", "highscores_button", "about_button", "google_button", "steam_button" },
		new[] { "about_container", "main_menu_from_about_button" },
		new[] { "options_container", "main_menu_from_options_button", "sounds_switch", "music_switch" },
		new[] { "scores_container", "highscores_label", "main_menu_from_scores_button" },
		new[] { "loading_container", "black", "thequote", "loading_text", "play_button" },
		new[] { "HUD", "pause_button", "streak_container" },
		new[] { "streak_container", "streak_label" },
		new[] { "pause_container", "resume_button", "restart_button", "main_menu_from_game_button" },
		new[] { "end_container", "gold_count_label", "lasthit_count", "early_count", "late_count", "ignore_count", "name_area", "name_submit_button" },
	};
	/// <summary>
	/// Menu looks each of these up by name and disables it once every element is built, so each
	/// name must exist by then.
	/// </summary>
	static readonly string[] hidden = { "about_container", "options_container", "scores_container", "loading_container", "HUD", "streak_container", "pause_container", "end_container", "play_button" };

	/// <summary>
	/// The menu script goes on a new root along with its iGUIRoot. Every element is then made from
	/// the script's own fields, so an iGUIElement field added to that class gets its object here
	/// with no change to this method.
	/// </summary>
	public static void Menu()
	{
		GameObject root = new GameObject("iGUI Root");
		iGUICode_LHT_MainMenu3 menu = root.AddComponent<iGUICode_LHT_MainMenu3>();
		root.AddComponent<DontDestroy>();
		// root1 is the root's own iGUIRoot rather than a child element, which is why the loop
		// below skips that field.
		menu.root1 = root.AddComponent<iGUIRoot>();
		menu.streak_end_sound = Clip("streak_end");
		// Each public field whose type derives from iGUIElement gets an object of the field's name
		// and type through Element, which also builds any containers it needs. IsSubclassOf leaves
		// out a field typed iGUIElement itself.
		foreach (FieldInfo field in typeof(iGUICode_LHT_MainMenu3).GetFields())
			if (field.FieldType.IsSubclassOf(typeof(iGUIElement)) && field.Name != "root1")
				field.SetValue(menu, Element(root, field.Name, field.FieldType));
		// These four names are in no menuLayout group, so Element puts them on the root. They are
		// not menu fields either, so they are reached only by name.
		foreach (string label in new[] { "GoldLabel", "TimeLabel", "LHLabel", "CDLabel" }) Element(root, label, typeof(iGUILabel));
		// This needs the loop above to have filled both switches; both start on.
		menu.sounds_switch.value = menu.music_switch.value = true;
		menu.title_text.label.text = "Lane practice";
		foreach (string name in hidden) GameObject.Find(name).GetComponent<iGUIElement>().setEnabled(false);
	}

	/// <summary>
	/// Returns the element of that name if one exists. Otherwise it makes the element under the
	/// container that menuLayout gives it, building that container first through a recursive call.
	/// </summary>
	static iGUIElement Element(GameObject root, string name, System.Type type)
	{
		GameObject parent = root;
		// Every group is checked, and IndexOf starts at 1, so a name counts only as a child, never
		// as a group's own container; a later match overrides an earlier one. Example:
		// streak_label matches the streak_container group. If streak_container does not exist yet,
		// the recursive call finds it in the HUD group, builds HUD on the root, then
		// streak_container under HUD, and streak_label goes under streak_container.
		foreach (string[] group in menuLayout)
			if (System.Array.IndexOf(group, name, 1) > 0) parent = GameObject.Find(group[0]) ?? (GameObject)Element(root, group[0], typeof(iGUIContainer)).gameObject;
		// A container already made as another element's parent is handed back here when its own
		// field comes up, so it is not made twice.
		GameObject go = GameObject.Find(name);
		if (go) return go.GetComponent<iGUIElement>();
		go = Make(name, Vector3.zero, parent);
		// This is AddComponent<T> closed over a type that is only known from the field at run
		// time.
		iGUIElement element = (iGUIElement)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
		// Buttons are labelled with their name minus the 7-letter "_button" and with spaces for
		// underscores, so "main_menu_from_about_button" reads "main menu from about". Every other
		// element starts with an empty label.
		element.label.text = name.EndsWith("_button") ? name.Substring(0, name.Length - 7).Replace('_', ' ') : "";
		return element;
	}

	// The lane runs along x; ground tops: lane 1 (height layer 1), river 0.3 to the south (layer 0), bank 2.5 to the north (layer 2).
	public static GameObject projectile, pop;

	/// <summary>
	/// Order matters here. The pop and projectile prefabs come first because Unit reads the
	/// projectile field when it arms each unit. The hero is made before the creeps because Creep
	/// finds it by name.
	/// </summary>
	public static void Lane()
	{
		// Each box is centred on its position, so the tops land at 0.5 + 0.5 = 1, 0.15 + 0.15 =
		// 0.3 and 1.25 + 1.25 = 2.5. The lane spans z from -6 to 100 and the river from -106 to
		// -6, so they meet at z = -6. The bank covers x from -5 to 5 and z from 5 to 11.
		Ground("lane", new Vector3(0, 0.5f, 47), new Vector3(300, 1, 106));
		Ground("river", new Vector3(0, 0.15f, -56), new Vector3(300, 0.3f, 100));
		Ground("bank", new Vector3(0, 1.25f, 8), new Vector3(10, 2.5f, 6));
		new GameObject("POPS");

		pop = new GameObject("pop message");
		pop_message message = pop.AddComponent<pop_message>();
		message.text3d = pop.AddComponent<TextMesh>();
		message.text_go = pop;
		GameObject shadow = Make("shadow", Vector3.zero, pop);
		shadow.AddComponent<TextMesh>();
		shadow.AddComponent<text_shadow3d>().daddy = message.text3d;
		// MakePrefab takes the message and its shadow child out of the scene, so only copies made
		// from it are found or updated.
		Engine.MakePrefab(pop);

		GameObject hit = new GameObject("hit");
		hit.AddComponent<DeadTime>().deadTime = 0.5f;
		Engine.MakePrefab(hit);

		projectile = new GameObject("projectile");
		dota_projectile shot = projectile.AddComponent<dota_projectile>();
		shot.popper = pop;
		shot.hit_explosion = hit;
		shot.impact = Clip("impact");
		projectile.AddComponent<ParticleSystem>();
		Engine.MakePrefab(projectile);

		// Team 0 puts the hero on the Radiant side. Its attack range of 30 compares with 2 for
		// melee creeps.
		GameObject hero = Unit("Hero", 0, "hero", new Vector3(-12, 1, 14), 30);
		hero.tag = "Hero";
		dota_health health = hero.GetComponent<dota_health>();
		health.b_isHero = true;
		health.health = health.max_health = 550;
		health.strength = 20;
		// The spawn point is a separate root object, so it stays where the hero started while the
		// hero moves.
		health.my_spawn = Make("hero spawn", hero.transform.position, null).transform;
		health.hero_visuals = Make("hero visuals", hero.transform.position, hero);
		health.hero_visuals.AddComponent<dota_hero_respawn>().hero = hero;
		hero.GetComponent<dota_movement>().b_isCreep = false;
		dota_kills_xp kills = hero.GetComponent<dota_kills_xp>();
		kills.popper = pop;
		kills.last_hit_FX = Make("last hit FX", Vector3.zero, null);
		kills.last_hit_FX.AddComponent<ParticleSystem>();
		kills.deny_FX = Make("deny FX", Vector3.zero, null);
		kills.deny_FX.AddComponent<ParticleSystem>();
		kills.last_hit_sound = Sound(hero, "last_hit");
		kills.chime_sound = Sound(hero, "chime");

		GameObject game = new GameObject("DOTA_GAME");
		dota_game rules = game.AddComponent<dota_game>();
		game.AddComponent<dota_creepspacing>();
		rules.musicClip = Sound(game, "horn");
		rules.rad_hero = hero;
		// Radiant builds at negative x and Dire at positive x. Melee spawns stand at x = ±18 with
		// z -1, 0 and 1, the ranged spawn at ±20, the siege spawn at ±22, and the tower at ±22 on
		// z = 0.
		foreach (string side in new[] { "rad", "dire" })
		{
			float x = side == "rad" ? -18 : 18, back = side == "rad" ? -2 : 2;
			int team = side == "rad" ? 0 : 1;
			string name = side == "rad" ? "Radiant" : "Dire";
			// The spawn fields are reached by composed names such as spawn_rad_melee1, so a
			// renamed field makes GetField return null and this line throw.
			typeof(dota_game).GetField("spawn_" + side + "_melee1").SetValue(rules, Make(side + " melee spawn 1", new Vector3(x, 1, -1), game).transform);
			typeof(dota_game).GetField("spawn_" + side + "_melee2").SetValue(rules, Make(side + " melee spawn 2", new Vector3(x, 1, 0), game).transform);
			typeof(dota_game).GetField("spawn_" + side + "_melee3").SetValue(rules, Make(side + " melee spawn 3", new Vector3(x, 1, 1), game).transform);
			typeof(dota_game).GetField("spawn_" + side + "_ranged").SetValue(rules, Make(side + " ranged spawn", new Vector3(x + back, 1, 0), game).transform);
			typeof(dota_game).GetField("spawn_" + side + "_siege").SetValue(rules, Make(side + " siege spawn", new Vector3(x + 2 * back, 1, 0), game).transform);
			// Each side gets three melee creeps (range 2), one ranged creep (25) and one siege
			// creep (40). Only the siege creep is also stored on dota_game, in rad_siege or
			// dire_siege.
			for (int i = 1; i <= 3; i++) Creep(name + " melee " + i, team, "melee", 2);
			Creep(name + " ranged", team, "ranged", 25);
			GameObject siege = Creep(name + " siege", team, "siege", 40);
			typeof(dota_game).GetField(side + "_siege").SetValue(rules, siege);
			Tower(side == "rad" ? "Rad_Tower" : "Tower_Dire", team, new Vector3(side == "rad" ? -22 : 22, 1, 0));
		}

		// Pitched 60 degrees down from (-12, 19, -6), the centre ray drops 18 units to the lane
		// top over about 10.4 units of z. It meets the lane near (-12, 1, 4.4).
		GameObject camera = Make("Main Camera", new Vector3(-12, 19, -6), null);
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.Euler(60, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<dota_camera>();
		dota_touchscreen touch = camera.AddComponent<dota_touchscreen>();
		touch.Hero = hero;
		touch.click_sound = Clip("click");
		touch.Marker = new GameObject("marker");
		touch.anim_marker = Make("marker animation", Vector3.zero, touch.Marker);
		touch.anim_marker.AddComponent<Animation>();
		touch.onScreenError = new GameObject("error text").AddComponent<GUIText>();

		// Program.Show treats a GUIText position as a viewport point, so this lands at pixel (26,
		// 698) on the 1280x720 screen, near the top-left.
		GameObject fps = Make("FPS", new Vector3(0.02f, 0.97f, 0), null);
		fps.AddComponent<GUIText>();
		fps.AddComponent<fps_counter>();
	}

	/// <summary>
	/// The box is centred on the object, and the size is its full extent on each axis.
	/// </summary>
	static void Ground(string name, Vector3 center, Vector3 size)
	{
		GameObject ground = Make(name, center, null);
		ground.layer = 13;
		ground.AddComponent<BoxCollider>().size = size;
	}

	/// <summary>
	/// Each call adds a new AudioSource, so one object can carry several, as the hero does for its
	/// last-hit and chime sounds.
	/// </summary>
	static AudioSource Sound(GameObject go, string name)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Clip(name);
		return source;
	}

	// A unit's body, its animated mesh with the "base" renderer, and its health bar tagged Pawn.
	static GameObject Unit(string name, int team, string kind, Vector3 position, float attackRange)
	{
		// For a creep this is the off-map position, which the mesh and base children take as well.
		GameObject unit = Make(name, position, null);
		dota_health health = unit.AddComponent<dota_health>();
		health.team = team;
		// Clip names come from the kind, e.g. "hero_pain" or "siege_death".
		health.pain_sound = Clip(kind + "_pain");
		health.death_sound = Clip(kind + "_death");
		health.flash_mat = new Material { name = "flash" };
		health.anim_mesh = Make(name + " mesh", position, unit);
		health.anim_mesh.AddComponent<Animation>();
		Make("base", position, health.anim_mesh).AddComponent<Renderer>();
		GameObject splat = new GameObject("splat");
		splat.AddComponent<DeadTime>().deadTime = 1;
		// Each unit gets its own splat prefab, kept out of the scene by MakePrefab.
		health.splat = Engine.MakePrefab(splat);
		health.GUIBars = Bar(unit, team);
		dota_movement movement = unit.AddComponent<dota_movement>();
		movement.anim_mesh = health.anim_mesh;
		movement.f_attackRange = attackRange;
		movement.footstep_sound = Clip("footstep");
		movement.wet_footstep_sound = Clip("wet_footstep");
		dota_rangedattack attack = unit.AddComponent<dota_rangedattack>();
		attack.anim_mesh = health.anim_mesh;
		// This is the prefab Lane made before any unit; a unit built before that would get null.
		attack.projectile = projectile;
		attack.pre_fire = Clip(kind + "_pre_fire");
		attack.attack = Clip(kind + "_attack");
		unit.AddComponent<dota_kills_xp>();
		unit.AddComponent<dota_height_regulator>();
		unit.AddComponent<Seeker>();
		unit.AddComponent<CharacterController>();
		return unit;
	}

	// Creeps start dead in the graveyard, so that their silent first death puts them in the pool for the first wave.
	static GameObject Creep(string name, int team, string type, float attackRange)
	{
		GameObject creep = Unit(name, team, type, new Vector3(2000, -3000, 0), attackRange);
		creep.tag = "Enemy";
		creep.GetComponent<dota_health>().health = 0;
		dota_AI_creep ai = creep.AddComponent<dota_AI_creep>();
		ai.team = team;
		ai.creep_type = type;
		// The Hero object must already exist: GameObject.Find would give null otherwise, and
		// reading its transform would throw.
		creep.GetComponent<dota_movement>().our_hero = GameObject.Find("Hero").transform;
		return creep;
	}

	static void Tower(string name, int team, Vector3 position)
	{
		GameObject tower = Make(name, position, null);
		dota_health health = tower.AddComponent<dota_health>();
		health.team = team;
		health.b_isTower = true;
		// Towers get 3000 health and armor 20. Their 2 by 6 by 2 box is centred at y 1, so it
		// reaches from y -2 to 4.
		health.health = health.max_health = 3000;
		health.armor = 20;
		health.GUIBars = Bar(tower, team);
		tower.AddComponent<BoxCollider>().size = new Vector3(2, 6, 2);
		tower.AddComponent<dota_tower>().team = team;
		tower.AddComponent<dota_rangedattack>().projectile = projectile;
	}

	// Sized for a 550x700 layout; the hp and loss bars are fitted inside the box.
	static GameObject Bar(GameObject owner, int team)
	{
		GameObject bar = Make(owner.name + " bar", Vector3.zero, null);
		bar.tag = "Pawn";
		// The inset is in pixels, so the bar is 40 by 6 pixels, centred horizontally on its
		// viewport point and rising from it.
		bar.AddComponent<GUITexture>().pixelInset = new Rect(-20, 0, 40, 6);
		bar.AddComponent<GUIText>();
		dota_healthbar healthbar = bar.AddComponent<dota_healthbar>();
		healthbar.target = owner.transform;
		healthbar.go_owner = owner;
		healthbar.owners_team = team;
		healthbar.loss = BarPart(bar, "loss", new Color(1, 0.8f, 0.2f));
		// The hp part is green for team 0 and red for any other team; the loss part has the same
		// orange-yellow on every bar.
		healthbar.hp = BarPart(bar, "hp", team == 0 ? Color.green : Color.red);
		healthbar.loss.gameObject.AddComponent<dota_lossbar>().targetWidth = healthbar.hp.gameObject;
		return bar;
	}

	static GUITexture BarPart(GameObject bar, string name, Color color)
	{
		// Parts are named after their bar, e.g. "Hero bar hp", and sit as its children.
		GameObject part = Make(bar.name + " " + name, Vector3.zero, bar);
		GUITexture texture = part.AddComponent<GUITexture>();
		texture.color = color;
		part.AddComponent<fit_hp_to_box>();
		return texture;
	}
}
