/*
 * Checks the title screen, saving and loading the profile, in-app purchases and sound effects,
 * each as a fresh run on an empty save file. Every test drives the game through Do commands: load
 * a scene, click a named button, wait some seconds, press a key, set a field on a named object, or
 * send a message to it. It then reads the game's static fields, the values in PlayerPrefs and the
 * lines in Engine.printed. Several steps wait a fraction of a second because the game applies its
 * flags during frames and not at the moment a value is set.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	[Fact]
	public void Start_plays_its_sound_and_opens_the_main_menu_0_2_s_later()
	{
		Do("load Title");
		Do("click Start");
		// The sound plays at once, but the scene changes only after 0.2 s, so at 0.1 s the title
		// is still loaded and at 0.25 s the main menu is.
		Do("wait 0.1");
		Assert.True(Printed("sound S3"));
		Assert.Equal("Title", Application.loadedLevelName);
		Do("wait 0.15");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Title_buttons_open_pages_and_panels_and_exit_asks_first()
	{
		Do("load Title");
		Do("click TitleLogo");
		Do("click Review");
		Do("click MoreGames");
		// The last three printed lines are the logo's sound followed by one open line for each of
		// the two page buttons.
		Assert.Equal(new[] { "sound S3", "open https://play.google.com/store/apps/details?id=com.gartatogames.DefenderR",
			"open https://play.google.com/store/apps/developer?id=melteza+Games" }, Engine.printed.GetRange(Engine.printed.Count - 3, 3));
		Assert.False(Engine.Named("InfoPack").active);
		// Info toggles the panel, so a second click hides it again.
		Do("click Info");
		Assert.True(Engine.Named("InfoPack").active);
		Do("click Info");
		Assert.False(Engine.Named("InfoPack").active);
		Do("click Exit");
		// No closes the exit panel without quitting, and Yes is what sets Engine.quit.
		Do("click No");
		Assert.False(Engine.Named("ExitPack").active);
		Assert.False(Engine.quit);
		Do("click Exit");
		Do("click Yes");
		Assert.True(Engine.quit);
	}
}

public class ProfileTests : Play
{
	[Fact]
	public void First_start_writes_the_defaults_and_a_later_start_loads_the_save()
	{
		// With an empty save file, loading the main menu writes the default profile and sets On to
		// 1.
		Do("load MainMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("On"));
		Assert.Equal(new[] { 1, 0, 2, 1, 1 }, new[] { PlayerPrefs.GetInt("Lv"), PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Gem"), PlayerPrefs.GetInt("Pow"), PlayerPrefs.GetInt("Multi") });
		Assert.Equal(new[] { 20, 20 }, new[] { Static.MaxHP, Static.MaxMP });
		// These are floats, so they are compared to four decimal places.
		Assert.Equal(0.82f, Static.BRate, 4);
		Assert.Equal(2.12f, Static.BRateS, 4);

		// Save, GameSave and FxSave each store a different group of fields, so each group is set
		// before its matching send.
		Do("set _StaticManager HpMax 2");
		Do("set _StaticManager Spd 3");
		Do("send _StaticManager Save");
		Do("set _StaticManager Gold 500");
		Do("set _StaticManager KillE 7");
		Do("send _StaticManager GameSave");
		Do("set _StaticManager FxOff 1");
		Do("send _StaticManager FxSave");
		// Restart clears every static field, so the path is kept here and then set back. Setting
		// it rereads the file, which means the asserted values can only come from disk.
		var save = PlayerPrefs.path;
		Restart();
		PlayerPrefs.path = save;
		Do("load MainMenu");
		Assert.Equal(new[] { 2, 3, 500, 7, 1 }, new[] { Static.HpMax, Static.Spd, Static.Gold, Static.KillE, Static.FxOff });
		// With HpMax at 2, MaxHP comes out as 60 where the default profile gives 20, and with Spd
		// at 3, BRate drops from 0.82 to 0.74.
		Assert.Equal(60, Static.MaxHP);
		Assert.Equal(0.74f, Static.BRate, 4);
	}

	[Fact]
	public void GoldGet_pays_by_level_band_and_stamps_the_date()
	{
		Do("load MainMenu");
		// Level 49 pays 2000, level 50 pays 10000 and level 100 pays 50000. Starting from 0 gold,
		// the total is 62000.
		foreach (var (lv, pay) in new[] { (49, 2000), (50, 10000), (100, 50000) })
		{
			Static.Lv = lv;
			int before = Static.Gold;
			Do("send _StaticManager GoldGet");
			Assert.Equal(before + pay, Static.Gold);
		}
		Assert.Equal(62000, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(System.DateTime.Now.Day, PlayerPrefs.GetInt("F1"));
		Assert.Equal(System.DateTime.Now.Day, (int)Static.F1);
	}

	[Fact]
	public void DeleteClear_wipes_the_save_and_the_clamps_bring_the_minimums_back()
	{
		Do("load MainMenu");
		Do("set _StaticManager Gold 900");
		Do("set _StaticManager QuestE 55");
		Do("set _StaticManager QuestFire 12");
		// The clamps run within a few frames, pulling QuestE down from 55 to 40 and QuestFire down
		// from 12 to 9.
		Do("wait 0.05");
		Assert.Equal(new[] { 40, 9 }, new[] { Static.QuestE, Static.QuestFire });
		Do("set _StaticManager DeleteClear 1");
		Do("wait 0.05");
		// GetInt returns 0 for keys that are missing, so the wipe reads as 0 for On, Lv and Gold.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerPrefs.GetInt("On"), PlayerPrefs.GetInt("Lv"), PlayerPrefs.GetInt("Gold") });
		Assert.Equal(0, Find<Static>("_StaticManager").DeleteClear);
		// After the wipe, the clamps raise Lv, Pow, Multi and FireRange back to 1.
		Assert.Equal(new[] { 1, 1, 1, 1, 0, 0 }, new[] { Static.Lv, Static.Pow, Static.Multi, Static.FireRange, Static.Gold, Static.QuestE });
	}
}

public class PurchaseTests : Play
{
	[Fact]
	public void The_store_is_reached_and_answers_unpaid()
	{
		Do("load MainMenu");
		// Init sets both store flags before any purchase is sent.
		Do("send _InAppBilling Init");
		var billing = Find<InAppBilling>("_InAppBilling");
		Assert.True(billing.b_InitIAP);
		Assert.True(billing.b_PurchaseProduct);
		Do("send _InAppBilling Ehs1");
		Do("send _InAppBilling Wpa3");
		Do("wait 0.1");
		// An unpaid purchase leaves Gold, Gem and Ad unchanged, with Gem still at its default of
		// 2.
		Assert.True(Printed("GoogleIAB.purchaseProduct(wpa400): failed, not paid"));
		Assert.Equal(new[] { 0, 2, 0 }, new[] { Static.Gold, Static.Gem, Static.Ad });
	}

	[Fact]
	public void A_successful_purchase_grants_its_amount_once_sets_Ad_and_saves()
	{
		Do("load MainMenu");
		// Only a test raises a success: the store stand-in never does.
		var succeeded = (System.Action<GooglePurchase>)typeof(GoogleIABManager)
			.GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		succeeded(new GooglePurchase { productId = "wpa120" });
		succeeded(new GooglePurchase { productId = "ehs80000" });
		Do("wait 0.5");
		// wpa120 adds 120 gems to the default 2, ehs80000 adds 80000 gold, and either purchase
		// sets Ad to 1.
		Assert.Equal(new[] { 122, 80000, 1 }, new[] { Static.Gem, Static.Gold, Static.Ad });
		Assert.Equal(new[] { 122, 80000, 1 }, new[] { PlayerPrefs.GetInt("Gem"), PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Ad") });
		Assert.True(Printed("GoogleIAB.consumeProduct(wpa120)"));
	}
}

public class SoundTests : Play
{
	[Fact]
	public void An_effect_plays_once_and_clears_its_flag_and_nothing_plays_while_FxOff()
	{
		Do("load MainMenu");
		Assert.True(Printed("sound music 1 (loop)"));
		// Raising an effect's flag plays the sound on the next frames and resets the flag to 0.
		SoundManager.S7 = 1;
		Do("wait 0.1");
		Assert.Equal(0, SoundManager.S7);
		Assert.Single(Engine.printed, "sound S7");
		Static.FxOff = 1;
		// With FxOff at 1 the flag is still cleared, but no sound line is printed.
		SoundManager.S8 = 1;
		Do("wait 0.1");
		Assert.Equal(0, SoundManager.S8);
		Assert.DoesNotContain("sound S8", Engine.printed);
		Do("load GameScene");
		// Each scene starts its own music track on a loop.
		Assert.True(Printed("sound music 2 (loop)"));
	}
}
