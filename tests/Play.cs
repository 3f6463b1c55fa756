using iGUI;
using UnityEngine;

// Starts the game as the example does and drives it with the player's input lines.
static class Play
{
	public static void Menu() { Program.Start(); }

	// From the menu to the lane, with the play button pressed.
	public static void Lane()
	{
		Program.Start();
		Program.Do("click start_button");
		Program.Do("wait 2");
		Program.Do("click play_button");
	}

	public static void Do(params string[] lines) { foreach (string line in lines) Program.Do(line); }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static bool Shown(string name) { return Get<iGUIElement>(name).shown; }

	public static string Text(string name) { return Get<iGUIElement>(name).label.text; }

	public static dota_game Game { get { return Get<dota_game>("DOTA_GAME"); } }

	public static GameObject Hero { get { return GameObject.Find("Hero"); } }

	// The screen point of a world position, as the player sees it.
	public static string Tap(Vector3 world)
	{
		Vector3 p = Camera.main.WorldToViewportPoint(world);
		return "tap " + (p.x * Screen.width).ToString("F0") + " " + (p.y * Screen.height).ToString("F0");
	}
}
