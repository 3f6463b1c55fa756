/*
 * Drives the main menu, the pause menu, the number keys and the store buttons through Play's input
 * lines. Each test checks which iGUI elements are shown, the time scale and the engine log,
 * starting from Play.Menu or Play.Lane.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menu's screens, the in-game menu, the time keys and the store buttons.
public class Menu
{
	[Fact]
	public void Menu_screens_open_and_go_back()
	{
		Play.Menu();
		// About and options share one naming pattern for their button, container and back button.
		// High scores has a back button named for scores, so it is checked after the loop.
		foreach (string screen in new[] { "about", "options" })
		{
			Play.Do("click " + screen + "_button");
			Assert.True(Play.Shown(screen + "_container"));
			Assert.False(Play.Shown("start_button"));
			Play.Do("click main_menu_from_" + screen + "_button");
			Assert.False(Play.Shown(screen + "_container"));
			Assert.True(Play.Shown("start_button"));
		}
		Play.Do("click highscores_button");
		Assert.True(Play.Shown("highscores_label"));
		Play.Do("click main_menu_from_scores_button");
		Assert.False(Play.Shown("scores_container"));
	}

	[Fact]
	public void Start_shows_a_quote_loads_the_lane_and_play_lets_creeps_come()
	{
		Play.Menu();
		Play.Do("click start_button");
		Assert.True(Play.Shown("thequote"));
		// The quote must be one of the main menu's private quotes, read by reflection from the
		// component on iGUI Root.
		Assert.Contains(Play.Text("thequote"), (string[])typeof(iGUICode_LHT_MainMenu3).GetField("quotes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Play.Get<iGUICode_LHT_MainMenu3>("iGUI Root")));
		// The hero appears between 1.6 and 1.8 seconds after start is clicked.
		Play.Do("wait 1.6");
		Assert.False(Play.Hero);
		Play.Do("wait 0.2");
		Assert.True(Play.Hero);
		Assert.True(Play.Shown("play_button"));
		Play.Do("click play_button");
		Assert.True(Play.Shown("HUD"));
		Assert.False(Play.Shown("play_button"));
		Play.Do("wait 4.1");
		Assert.Contains("the battle begins!", Engine.log);
	}

	[Fact]
	public void Pause_resume_restart_and_main_menu_from_the_game()
	{
		Play.Lane();
		Play.Do("click pause_button");
		// Pausing slows time to 0.01 instead of stopping it.
		Assert.Equal(0.01f, Time.timeScale);
		Assert.True(Play.Shown("pause_container"));
		Play.Do("click resume_button");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shown("pause_container"));
		GameObject hero = Play.Hero;
		Play.Do("click pause_button", "click restart_button", "wait 1.8");
		// A destroyed Unity object compares as false, so this shows the old hero was removed and a
		// new one spawned.
		Assert.False(hero);
		Assert.True(Play.Hero);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Shown("play_button"));
		Play.Do("click play_button", "click pause_button", "click main_menu_from_game_button");
		Assert.True(Play.Shown("start_button"));
		Assert.False(Play.Shown("HUD"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Keys_one_to_four_set_the_time_scale()
	{
		Play.Lane();
		float[] scales = { 1, 2, 5, 0.2f };
		// Keys go in the order 2, 3, 4, 1, so every press changes the scale from the one before.
		// scales[key - 1] maps key 1 to 1, 2 to 2, 3 to 5 and 4 to 0.2.
		foreach (int key in new[] { 2, 3, 4, 1 })
		{
			Play.Do("key " + key);
			Assert.Equal(scales[key - 1], Time.timeScale);
		}
	}

	[Fact]
	public void Store_buttons_open_their_addresses()
	{
		Play.Menu();
		Play.Do("click google_button", "click steam_button");
		Assert.Equal(2, Engine.log.Count(line => line.StartsWith("open URL: http")));
	}
}
