/*
 * Plays levels through the shared helpers and checks what a level pays, saves and shows when it
 * ends. Level sets up a profile and starts play, Spawn and Aim place enemies and the cannon's
 * target, and Do("wait ...") or Engine.Frame advance time. Results are read from the static fields
 * of GameManager and Static, from PlayerPrefs, from GUI.labels and from the lines in
 * Engine.printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Each scene load prints one line, so after Level the count for GameScene is 1.
	/// </summary>
	static int Loads(string scene) { return Engine.printed.Count(l => l == "scene " + scene); }

	[Fact]
	public void A_level_played_with_the_cannon_is_cleared_pays_saves_and_Next_plays_the_next_level()
	{
		Level("Reward 1");
		Assert.Equal(0, Static.Pause);
		Input.Press();
		// The press stays held across frames, so the cannon keeps firing. The cap of 6000 frames
		// is 100 s at 60 frames a second.
		for (int frame = 0; frame < 6000 && GameManager.Result == 0; frame++)
		{
			// Enemies move toward lower x, so the one with the smallest x is the one furthest
			// along.
			var enemy = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => e.transform.position.x).FirstOrDefault();
			if (enemy) Aim(enemy.transform.position);
			Engine.Frame();
		}
		Input.Release();
		Assert.Equal(1, GameManager.Result);
		Assert.Equal(GameManager.MaxMob, GameManager.SpawnMob);
		// Worked example: with killE 10 and killB 1, pay is 40 + 200 + 100 = 340, and Gold is 340
		// + 34 = 374, since the tenth uses integer division.
		int pay = 2 * 20 + GameManager.killE * 20 + GameManager.killB * 100;
		Assert.Equal(pay + pay / 10, Static.Gold);
		// The profile's defaults are Lv 1 and Gem 2, so clearing the level moves them to 2 and 4.
		Assert.Equal(new[] { 2, 4 }, new[] { Static.Lv, Static.Gem });
		Assert.Equal(new[] { 2, Static.Gold, 4 }, new[] { PlayerPrefs.GetInt("Lv"), PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Gem") });

		// The lines appear one by one, and the result buttons wait for the last.
		Do("click Next");
		// GUI.labels holds only the last frame's labels, so it is empty right after the click.
		Assert.Empty(GUI.labels);
		Assert.Equal(1, Loads("GameScene"));
		foreach (var lines in new[] { 4, 6, 8, 10 })
		{
			Do(lines == 4 ? "wait 1.2" : "wait 0.3");
			Assert.Equal(lines, GUI.labels.Count);
		}
		// The sixth label carries the pay amount.
		Assert.Equal("" + pay, GUI.labels[5]);
		Do("click Next");
		Assert.Equal(2, Loads("GameScene"));
		Assert.Equal(11, GameManager.MaxMob);
	}

	[Fact]
	public void A_failed_level_pays_its_own_formula_once()
	{
		var game = Level("Reward 3");
		Spawn(game.Enemy1, 10, -7).Hit(100);
		Do("wait 40");
		Assert.Equal(2, GameManager.Result);
		Assert.Equal(0, GameManager.CurrentHP);
		// Integer division gives 10 + 1 * 3 = 13.
		Assert.Equal(10 + 10 / 10 * 3, Static.Gold);
		Assert.Equal(new[] { 1, 2 }, new[] { Static.Lv, Static.Gem });
		Assert.Equal(0.5f, game.Pannel.renderer.material.mainTextureOffset.x);
		Assert.Equal("0", GUI.labels.Last());
		Do("click Pause");
		Do("click PauseRetry");
		// Gold is still 13 after Retry, so the failure paid only once. The second GameScene load
		// is the retry.
		Assert.Equal(13, Static.Gold);
		Assert.Equal(2, Loads("GameScene"));
	}

	[Fact]
	public void When_all_are_spawned_and_few_remain_the_level_is_cleared_after_20_s()
	{
		var game = Level("HpMax 10");
		// Marking every mob as spawned leaves the single enemy below as the only one remaining.
		GameManager.SpawnMob = GameManager.MaxMob;
		Spawn(game.Enemy4, 19, -7);
		Do("wait 19");
		Assert.Equal(0, GameManager.Result);
		// The result is still 0 at 19 s and is 1 by 21.5 s, which brackets the 20 s limit.
		Do("wait 2.5");
		Assert.Equal(1, GameManager.Result);
	}

	[Fact]
	public void Pause_stops_play_Resume_goes_on_and_PauseMenu_pays_kill_gold_once_and_saves()
	{
		var game = Level("Reward 1");
		var enemy = Spawn(game.Enemy1, 10, -7);
		Do("click Pause");
		Assert.Equal(new[] { 0f, 1f }, new[] { Time.timeScale, Static.Pause });
		Assert.True(game.BtnPack.active);
		Assert.True(Printed("AdMobAndroid.hideBanner(False)"));
		float x = enemy.transform.position.x;
		Do("wait 1");
		// With timeScale at 0 the enemy does not move during the wait.
		Assert.Equal(x, enemy.transform.position.x);
		Do("click Resume");
		Assert.Equal(new[] { 1f, 0f }, new[] { Time.timeScale, Static.Pause });
		Assert.False(game.BtnPack.active);
		Do("wait 0.5");
		Assert.True(enemy.transform.position.x < x - 1);

		// This gives 4 * 20 + 1 * 100 = 140 with no base of 40, so Gold becomes 140 + 14 = 154.
		GameManager.killE = 4;
		GameManager.killB = 1;
		Do("key Escape");
		Assert.Equal(1, Static.Pause);
		Assert.True(game.BtnPack.active);
		Do("click PauseMenu");
		Assert.Equal(140 + 140 / 10, Static.Gold);
		Assert.Equal(154, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Results_show_the_banner_and_the_interstitial_comes_on_the_second_of_four()
	{
		// AdCount carries over between levels and runs 1, 2, 3, 0, 1. The interstitial is
		// requested at counts 1 and shown at count 2.
		for (int level = 1; level <= 5; level++)
		{
			Engine.printed.Clear();
			Level();
			Assert.True(Printed("AdMobAndroid.hideBanner(True)"));
			// With no enemies on the field, marking every mob as spawned clears the level within
			// 1.5 s.
			GameManager.SpawnMob = GameManager.MaxMob;
			Do("wait 1.5");
			Assert.Equal(1, GameManager.Result);
			Assert.True(Printed("AdMobAndroid.hideBanner(False)"));
			Assert.Equal(level == 1 || level == 5, Printed("AdMobAndroid.requestInterstital(YOUR_ADMOB_INTERSTITIAL_UNIT_ID)"));
			Assert.Equal(level == 2, Printed("AdMobAndroid.displayInterstital()"));
			Assert.Equal(level % 4, Static.AdCount);
		}
	}
}
