// The host's loop: starts the score server stand-in, loads the menu, then reads the player's input lines and runs frames in between.
using System;
using System.Globalization;
using System.Linq;
using iGUI;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The http_proxy setting sends the WWW score posts through the local ScoresServer, started on
	/// a free loopback port. When the setting already exists, no server is started and that proxy
	/// is used.
	/// </summary>
	public static void Main()
	{
		if (Environment.GetEnvironmentVariable("http_proxy") == null)
			Environment.SetEnvironmentVariable("http_proxy", "http://" + ScoresServer.Start(0).LocalEndpoint);
		Start();
		// Commands run until the input ends, when ReadLine returns null.
		for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
			Do(line);
	}

	public static void Start()
	{
		Engine.Clear();
		Levels.Register();
		Engine.LoadLevel(0);
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Do(string line)
	{
		// Words are split on single spaces, so a doubled space yields an empty word. A command
		// missing its arguments throws on the index.
		string[] w = line.Trim().Split(' ');
		switch (w[0])
		{
			case "wait":
				Engine.Run(F(w[1]));
				break;
			case "click":
				GameObject control = GameObject.Find(w[1]);
				// A missing or hidden control is only reported, and the frame below still runs.
				if (!control || !control.GetComponent<iGUIElement>().shown) Console.WriteLine(w[1] + " is not on screen");
				else if (control.GetComponent<iGUISwitch>()) control.GetComponent<iGUISwitch>().Click();
				else control.GetComponent<iGUIButton>().Click();
				Engine.Frame();
				break;
			case "type":
				// Typing sets the text at once, joins the remaining words with single spaces, and
				// runs no frame.
				GameObject.Find(w[1]).GetComponent<iGUITextarea>().value = string.Join(" ", w.Skip(2));
				break;
			case "key":
				// The key counts as down for this one frame only, since the end of each frame
				// clears it.
				Input.PressKey(w[1]);
				Engine.Frame();
				break;
			case "tap":
				Finger(new Vector2(F(w[1]), F(w[2])), TouchPhase.Began);
				Finger(null, TouchPhase.Ended);
				break;
			case "drag":
				Vector2 from = new Vector2(F(w[1]), F(w[2])), to = new Vector2(F(w[3]), F(w[4]));
				Finger(from, TouchPhase.Began);
				// Point i lies i/25 of the way from start to end, so the 25th lands on the end. A
				// drag spans 27 frames and a tap 2.
				for (int i = 1; i <= 25; i++) Finger(from + (to + from * -1) * (i / 25f), TouchPhase.Moved);
				Finger(null, TouchPhase.Ended);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("input: wait S | click NAME | type NAME TEXT | key K | tap X Y | drag X1 Y1 X2 Y2 | show");
				break;
		}
	}

	// One frame with the finger at the point, or lifted.
	static void Finger(Vector2? position, TouchPhase phase)
	{
		Input.touches = position.HasValue ? new[] { new Touch { position = position.Value, phase = phase } } : new Touch[0];
		Engine.Frame();
	}

	static string At(Vector3 viewport, Rect inset)
	{
		// Converts a viewport point to pixels and adds the inset's corner: (0.5, 0.5) with inset
		// (-20, 0) gives (620, 360).
		return string.Format("at ({0:F0}, {1:F0})", viewport.x * Screen.width + inset.x, viewport.y * Screen.height + inset.y);
	}

	public static void Show()
	{
		Console.WriteLine("-- screen, time " + Time.time.ToString("F1") + " --");
		foreach (GameObject go in Engine.Live())
		{
			iGUIElement element = go.GetComponent<iGUIElement>();
			// Containers and the root are skipped because they only hold other elements.
			if (element && element.shown && !(element is iGUIContainer) && !(element is iGUIRoot))
				Console.WriteLine("iGUI " + go.name + ": " + element.label.text + (element is iGUISwitch ? (((iGUISwitch)element).value ? " on" : " off") : ""));
			GUITexture texture = go.GetComponent<GUITexture>();
			if (texture && texture.color.a > 0)
				Console.WriteLine("GUITexture " + go.name + " " + At(go.transform.position, texture.pixelInset) + string.Format(" size {0:F0}x{1:F0}", texture.pixelInset.width, texture.pixelInset.height));
			GUIText text = go.GetComponent<GUIText>();
			if (text && text.text != "")
				Console.WriteLine("GUIText " + go.name + " " + At(go.transform.position, new Rect()) + ": " + text.text);
			TextMesh mesh = go.GetComponent<TextMesh>();
			// TextMeshes live in the world, so they are placed through the main camera and left
			// out when there is none.
			if (mesh && mesh.color.a > 0 && Camera.main)
				Console.WriteLine("TextMesh " + go.name + " " + At(Camera.main.WorldToViewportPoint(go.transform.position), new Rect()) + ": " + mesh.text);
		}
		foreach (string control in GUI.drawn) Console.WriteLine("OnGUI " + control);
	}
}
