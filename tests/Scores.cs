/*
 * Posts high scores from the end screen to a local score server and reads them back, with the
 * game's HTTP traffic sent through the http_proxy variable. Dispose clears the variable after each
 * test.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

// High scores posted from the end screen to the score server, and read back.
public class Scores : IDisposable
{
	public void Dispose() { Environment.SetEnvironmentVariable("http_proxy", null); }

	[Fact]
	public void Names_submitted_on_the_end_screen_come_back_highest_gold_first()
	{
		// Port 0 lets the system pick a free port, and the proxy points at the endpoint the server
		// got.
		Environment.SetEnvironmentVariable("http_proxy", "http://" + ScoresServer.Start(0).LocalEndpoint);
		foreach (string name in new[] { "ann", "bob" })
		{
			Play.Lane();
			Play.Hero.GetComponent<dota_kills_xp>().our_gold = name == "ann" ? 600 : 900;
			Play.Hero.GetComponent<dota_health>().health = 0;
			Play.Do("wait 0.02", "type name_area " + name, "click name_submit_button", "wait 0.1");
		}
		Assert.True(Play.Shown("highscores_label"));
		// Bob's 900 is listed before Ann's 600, and reopening the list from the menu reads back
		// the same order.
		Assert.Equal("bob 900\nann 600", Play.Text("highscores_label"));
		Play.Do("click main_menu_from_scores_button", "click highscores_button", "wait 0.1");
		Assert.Equal("bob 900\nann 600", Play.Text("highscores_label"));
	}

	[Fact]
	public void With_the_server_down_the_menu_prints_and_shows_the_error()
	{
		// The listener takes a free port and is stopped at once, so requests to that address fail
		// and the menu logs and shows the error.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://" + closed.LocalEndpoint);
		closed.Stop();
		Play.Menu();
		Play.Do("click highscores_button", "wait 0.1");
		Assert.Contains(UnityEngine.Engine.log, l => l.StartsWith("There was an error getting the high score: "));
		Assert.StartsWith("There was an error getting the high score: ", Play.Text("highscores_label"));
	}
}
