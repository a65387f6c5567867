/*
 * Exercises spells, cannon fire, sub-cannons, enemy attacks, kills and sprite animation by driving
 * the shared Play harness. Each test builds a level from stat strings with Level, places enemies
 * with Spawn, and moves time forward with Do("wait …") or single Engine.Frame calls. Pointer input
 * goes through Aim and Input.Press/Release. Results are then read from GameManager, Static, the
 * enemies' own fields and the live objects in the scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpellTests : Play
{
	// Press on the spell button, drag the guide to the target, release; the zone takes part in
	// overlaps from the next frame.
	static void Cast(string button, Vector3 target, Action selected = null)
	{
		Aim(Engine.Named(button).transform.position);
		Input.Press();
		Engine.Frame();
		// The callback runs after one frame with the press still held, so a test can check state
		// in the middle of a cast, as the first Fire cast does with mOn.
		selected?.Invoke();
		Aim(target);
		Engine.Frame();
		Input.Release();
		// These two frames come after the release, so assertions made right after Cast already see
		// the spell's effects.
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// Matches the exact name, including the "(Clone)" suffix Unity gives to instantiated copies.
	/// </summary>
	static int Live(string name) { return Engine.Live().Count(g => g.name == name); }

	[Fact]
	public void Fire_charges_lights_and_burns_at_the_guide_and_the_cancel_zone_casts_nothing()
	{
		var game = Level("Lv 10", "HpMax 10", "MpMax 2", "FireDmg 2");
		Do("wait 1");
		Do("click MagicFire");
		// A click made before the spell is charged leaves mOn at 0 and spawns no effect.
		Assert.Equal(0, game.mOn);
		Assert.Equal(0, Live("EFire1(Clone)"));
		Do("wait 5.5");
		Assert.Equal(0.5f, game.MFire.renderer.material.mainTextureOffset.x);

		var enemy = Spawn(game.Enemy3, 2, -7);
		// The guide is released on the enemy, so the burn lands on it in the same cast.
		Cast("MagicFire", enemy.transform.position, () => Assert.Equal(1, game.mOn));
		Assert.Equal(1, Live("EFire1(Clone)"));
		Assert.Equal(200 - 2 * 80, enemy.HP);
		Assert.Equal(1, enemy.MFireOn);
		Assert.Equal(new[] { 20, 1 }, new[] { GameManager.CurrentMP, Static.FireHit });

		Do("wait 6.5");
		// z -19.5 is the cancel zone named in the test: mOn drops to 0, and MP and FireHit keep
		// their values from the first cast.
		Cast("MagicFire", new Vector3(0, 0, -19.5f));
		Assert.Equal(0, game.mOn);
		Assert.Equal(new[] { 20, 1 }, new[] { GameManager.CurrentMP, Static.FireHit });
		Do("wait 1");
		Assert.Equal(0, Live("EFire1(Clone)"));
		// The overload with an expected value requires exactly one matching printed line over the
		// whole test, so only the first cast played S7.
		Assert.Single(Engine.printed, "sound S7");
	}

	[Fact]
	public void Ice_holds_all_movement_for_0_6_s_and_freezes_the_enemies_in_its_zone()
	{
		var game = Level("Lv 10", "HpMax 10", "MpMax 2");
		Do("wait 12.5");
		var enemy = Spawn(game.Enemy3, 2, -7);
		var far = Spawn(game.Enemy3, 15, 2);
		Do("wait 0.05");
		Cast("MagicIce", enemy.transform.position);
		// These positions, taken right after the cast, are the baseline for the hold and freeze
		// checks.
		float x = enemy.transform.position.x, farX = far.transform.position.x;
		// MoveOn at 0 holds every enemy, while MIcedOn is set only on the enemy inside the zone.
		Assert.Equal(new[] { 0, 1, 0, 1 }, new[] { GameManager.MoveOn, enemy.MIcedOn, far.MIcedOn, Static.IceHit });
		Assert.True(game.Freeze.active && enemy.pFrozen.active);
		Do("wait 0.55");
		// At 0.55 s even the enemy outside the zone has not moved, which shows the hold is global.
		Assert.Equal(new[] { x, farX }, new[] { enemy.transform.position.x, far.transform.position.x });
		Do("wait 0.1");
		Assert.Equal(1, GameManager.MoveOn);
		Assert.False(game.Freeze.active);
		Do("wait 1");
		Assert.Equal(x, enemy.transform.position.x);
		// After the 0.6 s hold ends, the enemy outside the zone has moved left by more than 1
		// unit, while the one in the zone stays frozen.
		Assert.True(far.transform.position.x < farX - 1);
		Do("wait 1");
		Assert.False(enemy.pFrozen.active);
		Assert.True(enemy.transform.position.x < x);
	}

	[Fact]
	public void Gravity_pulls_and_hurts_until_its_zone_is_gone()
	{
		var game = Level("Lv 5", "HpMax 10", "MpMax 4");
		Do("wait 16.6");
		var enemy = Spawn(game.Enemy6, 2, -7);
		Do("wait 0.05");
		// The zone is centred 3 units past the enemy in z (-10 against -7), so a pull shows up as
		// the enemy's z dropping.
		Cast("MagicGrv", new Vector3(2, 0, -10));
		Assert.Equal(new[] { 0, 1 }, new[] { GameManager.CurrentMP, Static.GrvHit });
		Assert.NotNull(enemy.Grv);
		Do("wait 1.1");
		Assert.Equal(200 - 2 * 50, enemy.HP);
		Assert.True(enemy.transform.position.z < -7.9f);
		Do("wait 1.4");
		// Grv is cleared within 2.5 s of the cast, and the enemy then goes back to moving left in
		// x.
		Assert.True(enemy.Grv == null);
		float x = enemy.transform.position.x;
		Do("wait 0.2");
		Assert.True(enemy.transform.position.x < x);
	}

	[Fact]
	public void Regen_refills_HP_and_MP_every_5_s_below_max()
	{
		Level("HpRegen 1", "MpRegen 2");
		GameManager.CurrentHP = 10;
		GameManager.CurrentMP = 5;
		Do("wait 5.2");
		// One tick within 5.2 s takes HP from 10 to 12 and MP from 5 to 9 with these regen
		// settings.
		Assert.Equal(new[] { 12, 9 }, new[] { GameManager.CurrentHP, GameManager.CurrentMP });
	}
}

public class CannonTests : Play
{
	[Fact]
	public void Holding_the_pointer_fires_Multi_shots_every_BRate_and_a_shot_takes_Pow_x_4()
	{
		var game = Level("Lv 3", "Multi 3", "Pow 2");
		var enemy = Spawn(game.Enemy3, 6, -7);
		Aim(enemy.transform.position);
		Input.Press();
		// The tap on Break fired the first shot, so the timer starts from 0 and runs while held.
		Do("wait 0.8");
		// There is no shot at 0.8 s of holding, but there is one by 0.85 s, and Multi 3 yields
		// three bullets.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
		Do("wait 0.05");
		Assert.Equal(new[] { "Bullet2(Clone)", "Bullet3(Clone)", "Bullet4(Clone)" }, Engine.Live().Where(g => g.tag == "Bullet").Select(g => g.name));
		Do("wait 0.5");
		// With Pow 2, one hit takes 2 × 4 = 8, so HP goes from 60 to 52.
		Assert.Equal(60 - 2 * 4, enemy.HP);
		Assert.Equal(2, Engine.printed.Count(l => l == "sound S5"));
		Do("wait 0.4");
		Assert.Equal(3, Engine.printed.Count(l => l == "sound S5"));
		Input.Release();
		Do("wait 1.5");
		// Once the pointer is released, no new bullets appear and the old ones are gone within 1.5
		// s.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
	}

	[Fact]
	public void A_critical_roll_doubles_the_hit_and_knockback_pushes_the_enemy_back()
	{
		var game = Level("Lv 3", "Cri 50", "Knock 20");
		var enemy = Spawn(game.Enemy3, 6, -7);
		Aim(enemy.transform.position);
		Engine.Frame();
		Input.Press();
		float x = FirstHit(enemy, 2);
		// The critical roll doubles the 4-point hit, so HP goes 60 → 56 → 52.
		Assert.Equal(60 - 4 - 4, enemy.HP);
		Assert.Single(Engine.Live(), g => g.name == "pCritical(Clone)");
		Do("wait 0.15");
		// Knockback pushes the enemy more than 1.5 units right of its x at the hit within 0.15 s.
		Assert.True(enemy.transform.position.x > x + 1.5f);
	}
}

public class SubCanonTests : Play
{
	[Fact]
	public void An_equipped_slot_turns_to_an_enemy_in_range_and_its_poison_ticks()
	{
		var game = Level("Lv 5", "Sub1 1", "SubPoison 6");
		// Only equipped slots are active, and Sub1 1 shows the Poison texture.
		Assert.False(game.Sub2Canon.active);
		Assert.Equal("Poison", game.Sub1Canon.renderer.material.mainTexture.name);
		var enemy = Spawn(game.Enemy1, 2, -2);
		Do("wait 0.05");
		// A y component above 0.7 in the quaternion means the cannon has turned roughly 89° or
		// more about y.
		Assert.True(game.Sub1Canon.transform.rotation.y > 0.7f);
		var shot = GameObject.Find("SubBullet1(Clone)").GetComponent<Bullet>();
		Assert.Equal("Poison", shot.BulletTexture.renderer.material.mainTexture.name);
		Do("wait 0.5");
		// The shot takes 4 and one poison tick takes 3 (50 → 43); one second later a second tick
		// makes 40.
		Assert.Equal(50 - 4 - 3, enemy.HP);
		Assert.True(enemy.Poisoned == 2 && enemy.pPoison.active);
		Do("wait 1");
		Assert.Equal(50 - 4 - 6, enemy.HP);

		// An enemy that leaves the range alive is no longer a target.
		enemy.transform.position = new Vector3(10, 0, -2);
		Do("wait 0.05");
		Assert.Equal(0, game.Sub1Canon.GetComponent<SubCanon>().On);
	}

	[Fact]
	public void Ice_holds_for_SubIce_seconds_and_slow_cuts_the_speed_by_SubSlow_tenths()
	{
		var game = Level("Lv 10", "Sub1 3", "Sub2 2", "SubIce 1", "SubSlow 5");
		var enemy = Spawn(game.Enemy3, -4, -7);
		Do("wait 0.5");
		// Sub1 3 and Sub2 2 set both Iced and Slowed to 2, which shows both effects landed.
		Assert.Equal(new[] { 2, 2 }, new[] { enemy.Iced, enemy.Slowed });
		Assert.True(enemy.pFrozen.active && enemy.pLime.active);
		float x = enemy.transform.position.x;
		Do("wait 0.4");
		Assert.Equal(x, enemy.transform.position.x);
		Do("wait 0.6");
		Assert.Equal(0, enemy.Iced);
		Assert.False(enemy.pFrozen.active);
		x = enemy.transform.position.x;
		Do("wait 0.5");
		// While slowed, 0.5 s of movement covers 0.5 × 3 / 2 = 0.75 units, checked to 2 decimal
		// places.
		Assert.Equal(x - 0.5f * 3 / 2, enemy.transform.position.x, 2);
	}

	[Fact]
	public void The_sniper_shot_knocks_back_and_always_lands_a_critical()
	{
		var game = Level("Lv 10", "Sub2 4", "SubSniper 20", "Pow 2");
		Assert.False(Engine.Named("Sub1Canon").active);
		var enemy = Spawn(game.Enemy3, -2, -7);
		Engine.Frame();
		float x = FirstHit(enemy, 1);
		Assert.Equal(200 - 4 - 8, enemy.HP);
		Assert.Single(Engine.Live(), g => g.name == "pCritical(Clone)");
		Do("wait 0.15");
		Assert.True(enemy.transform.position.x > x + 1.5f);
	}
}

public class EnemyTests : Play
{
	[Fact]
	public void A_melee_enemy_at_the_line_hurts_it_every_1_2_s()
	{
		var game = Level();
		Spawn(game.Enemy1, -10, -7);
		Do("wait 0.05");
		// The first 2-point bite lands at once; the next comes between 1.15 s and 1.3 s, matching
		// a 1.2 s interval.
		Assert.Equal(18, GameManager.CurrentHP);
		Do("wait 1.1");
		Assert.Equal(18, GameManager.CurrentHP);
		Do("wait 0.15");
		Assert.Equal(16, GameManager.CurrentHP);
	}

	[Fact]
	public void Types_4_and_7_shoot_apples_at_the_line_and_7_leaves_a_bomb()
	{
		var game = Level();
		Spawn(game.Enemy4, -0.5f, -1);
		Spawn(game.Enemy7, 5.5f, -13);
		Do("wait 0.5");
		Assert.Equal(20, GameManager.CurrentHP);
		Assert.Equal(2, Engine.Live().Count(g => g.name.StartsWith("Apple")));
		Do("wait 0.3");
		// Both apples are still in flight at 0.5 s; by 0.8 s they have taken 2 and 10 from the
		// line.
		Assert.Equal(20 - 2 - 10, GameManager.CurrentHP);
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
	}

	[Fact]
	public void Type_5_explodes_at_the_line_without_counting_a_kill()
	{
		var game = Level();
		Spawn(game.Enemy5, -9.7f, -7);
		Do("wait 0.1");
		// HP drops 20 → 15, and CurrentMob and killE are both 0, so the explosion removes the
		// enemy without counting a kill.
		Assert.Equal(new[] { 15, 0, 0 }, new[] { GameManager.CurrentHP, GameManager.CurrentMob, GameManager.killE });
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
	}

	[Fact]
	public void A_kill_counts_once_in_killE_or_killB_and_its_effects_go_on_time()
	{
		var game = Level();
		var dog = Spawn(game.Enemy1, 10, -7);
		var boss = Spawn(game.Enemy6, 10, -1);
		Do("wait 0.05");
		dog.Hit(5);
		Do("wait 0.05");
		// One 5-point hit leaves the dog's HP bar at 0.15 of its width.
		Assert.Equal(0.15f, dog.HpBar.transform.localScale.x, 3);
		dog.Hit(5);
		dog.Hit(5);
		boss.Hit(100);
		// The third hit on the dog does not add a second kill; each kill counts once in both
		// GameManager and Static.
		Assert.Equal(new[] { 1, 1, 1, 1, 0 }, new[] { GameManager.killE, GameManager.killB, Static.KillE, Static.KillB, GameManager.CurrentMob });
		Do("wait 0.05");
		// A destroyed Unity object compares as false.
		Assert.False(dog);
		Assert.Equal(2, Engine.Live().Count(g => g.name == "HitFX(Clone)"));
		Do("wait 0.3");
		Assert.Equal(0, Engine.Live().Count(g => g.name == "HitFX(Clone)"));
		Assert.Equal(2, Engine.Live().Count(g => g.name == "DeadFX(Clone)"));
		Do("wait 0.2");
		// HitFX lasts under 0.35 s and DeadFX under 0.55 s, so both are gone by the end.
		Assert.DoesNotContain(Engine.Live(), g => g.name.EndsWith("FX(Clone)"));
	}
}

public class SpriteTests : Play
{
	static int[] Frames(SpriteScript sprite, int ticks)
	{
		var frames = new int[ticks];
		for (int i = 0; i < ticks; i++)
		{
			Do("wait 0.1");
			// Each frame is a quarter of the texture width, so offset × 4 rounded gives the frame
			// index.
			frames[i] = (int)Math.Round(sprite.renderer.material.mainTextureOffset.x * 4);
		}
		return frames;
	}

	[Fact]
	public void The_texture_offset_steps_through_the_frames_in_each_mode_and_stops_while_paused()
	{
		var game = Level();
		Spawn(game.Enemy1, 15, -7);
		var sprite = Engine.Live().Last(g => g.name == "Body").GetComponent<SpriteScript>();
		Do("wait 0.05");
		// Default mode cycles 1, 2, 3, 0; while Pause is 1 the frame stays put.
		Assert.Equal(new[] { 1, 2, 3, 0, 1 }, Frames(sprite, 5));
		Static.Pause = 1;
		Assert.Equal(new[] { 1, 1 }, Frames(sprite, 2));
		Static.Pause = 0;
		sprite.aniType = 3;
		// aniType 3 bounces back and forth between 0 and 3.
		Assert.Equal(new[] { 2, 3, 2, 1, 0, 1 }, Frames(sprite, 6));
		sprite.aniType = 1;
		// aniType 1 runs up to 4 and then sits at 0.
		Assert.Equal(new[] { 2, 3, 4, 0, 0 }, Frames(sprite, 5));
		sprite.aniType = 2;
		Assert.Equal(new[] { 1, 2, 3 }, Frames(sprite, 3));
		sprite.aniRewind = true;
		// aniRewind makes the steps count down; with aniFrame 3, the reading holds at 2.
		Assert.Equal(new[] { 2, 1, 0, 1 }, Frames(sprite, 4));
		sprite.aniFrame = 3;
		Assert.Equal(new[] { 2, 2 }, Frames(sprite, 2));
	}
}
