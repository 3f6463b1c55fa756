/*
 * Tests set up a lane scene with Play.Lane and advance it with Play.Do commands such as wait. They
 * then read the health bars, the pop-up text meshes and the FPS label. Bar finds a unit's bar by
 * the unit's name followed by " bar".
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Health bars, pop-up messages and the FPS counter.
public class Hud
{
	static dota_healthbar Bar(string unit) { return Play.Get<dota_healthbar>(unit + " bar"); }

	[Fact]
	public void Health_bars_follow_size_shrink_trail_fade_and_come_back_full()
	{
		Play.Lane();
		dota_healthbar bar = Bar("Hero");
		Rect box = bar.GetComponent<GUITexture>().pixelInset, hp = bar.hp.pixelInset;
		// Worked values: the width is 40 * 1280 / 550 ≈ 93.09 and the height is 6 * 720 / 700 ≈
		// 6.17.
		Assert.Equal(40 * 1280 / 550f, box.width, 2);
		Assert.Equal(6 * 720 / 700f, box.height, 2);
		// The hp fill is the frame inset by 1 pixel on every side, so it is 2 pixels narrower and
		// 2 pixels shorter.
		Assert.Equal(new[] { box.x + 1, box.y + 1, box.width - 2, box.height - 2 }, new[] { hp.x, hp.y, hp.width, hp.height });
		Assert.Equal(Camera.main.WorldToViewportPoint(Play.Hero.transform.position + Vector3.up), bar.transform.position);
		dota_health hero = Play.Hero.GetComponent<dota_health>();
		float before = hero.health;
		hero.BasicAttackHit(47, 58, GameObject.Find("Dire melee 1"), "normal");
		// The fill shrinks in step with the health left. For example, losing a quarter of the
		// health takes a quarter off the full hp width.
		Assert.Equal(hp.width * hero.health / before, bar.hp.pixelInset.width, 2);
		Play.Do("wait 0.2");
		// After 0.2 s the loss strip still trails the hit: it is narrower than full but wider than
		// the new hp fill.
		Assert.InRange(bar.loss.pixelInset.width, bar.hp.pixelInset.width + 1, hp.width - 1);
		Play.Do("wait 3");
		Assert.Equal(bar.hp.pixelInset.width, bar.loss.pixelInset.width, 0);

		Play.Do("wait 4.1");
		dota_health creep = GameObject.Find("Dire melee 1").GetComponent<dota_health>();
		creep.health = 0;
		Play.Do("wait 0.02");
		dota_healthbar creepBar = Bar("Dire melee 1");
		// Once the creep is dead, the fill, the loss strip, the frame and the name text all have
		// alpha 0.
		Assert.Equal(new float[] { 0, 0, 0, 0 }, new[] { creepBar.hp.color.a, creepBar.loss.color.a, creepBar.GetComponent<GUITexture>().color.a, creepBar.GetComponent<GUIText>().material.color.a });
		Play.Game.SpawnCreepWave();
		// A new wave brings the same bar back at full alpha with the fill at full width.
		Assert.Equal(1, creepBar.hp.color.a);
		Assert.Equal(creepBar.GetComponent<GUITexture>().pixelInset.width, creepBar.hp.pixelInset.width);
	}

	[Fact]
	public void Pop_ups_colour_by_kind_rise_fade_and_go()
	{
		Play.Lane();
		var kinds = new[] { new { text = "+$40", colour = new Color(1, 0.85f, 0.2f) }, new { text = "Denied!", colour = new Color(0.15f, 1, 0.15f) }, new { text = "Too Slow!", colour = new Color(1, 0.4f, 0.4f) } };
		foreach (var kind in kinds)
		{
			GameObject pop = (GameObject)Object.Instantiate(Levels.pop, Vector3.zero, Quaternion.identity);
			pop.GetComponent<pop_message>().SpawnMessage(kind.text);
			Assert.Equal(kind.colour, pop.GetComponent<TextMesh>().color);
			Play.Do("wait 0.6");
			Assert.True(pop.transform.position.y > 1.5f);
			Assert.Equal(1, pop.GetComponent<TextMesh>().color.a);
			TextMesh shadow = pop.transform.FindChild("shadow").GetComponent<TextMesh>();
			Assert.Equal(kind.text, shadow.text);
			Play.Do("wait 0.5");
			Assert.InRange(pop.GetComponent<TextMesh>().color.a, 0.5f, 0.7f);
			// The shadow's alpha stays 0.64 below the text's alpha as both fade.
			Assert.Equal(pop.GetComponent<TextMesh>().color.a - 0.64f, shadow.color.a, 2);
			Play.Do("wait 0.7");
			Assert.False(pop);
		}
	}

	[Fact]
	public void Fps_counter_shows_the_mean_frame_rate()
	{
		Play.Lane();
		Play.Do("key 2", "wait 0.6");
		Assert.Equal("50.00", Play.Get<GUIText>("FPS").text);
	}
}
