/*
 * Builds each scene's objects in code and registers the builders by scene name, so that
 * Engine.Load can clear the old scene and run the new one. Every builder calls Shared first.
 * GameScene then adds the lanes, the enemy, bullet, effect and zone prefabs, the GameManager, both
 * kinds of cannon and the spawner. Make, Box and Button build on one another, and Button's
 * ButtonId is what Program.Click looks up among live objects. Prefab takes an object and its
 * children out of the scene, so only its Instantiate copies take part in frames.
 */
using UnityEngine;

/// <summary>
/// The scenes that the code names, built in code the way a scene file would hold them. The camera
/// looks down on the ground plane: x runs from -20 (left) to 20, z from -20.5 (bottom) to 4.5, and
/// what stands higher (y) is nearer the camera, so buttons lie over the field.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Title"] = Title;
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["GameScene"] = GameScene;
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.AddComponent<Renderer>();
		// x, y and z are world coordinates even for a child, because the parent setter keeps the
		// world position and position is then set in world terms.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static Collider Box(GameObject go, float width, float depth)
	{
		var c = go.AddComponent<Collider>();
		c.size = new Vector3(width, 1, depth);
		return c;
	}

	/// <summary>
	/// The default y of 6 puts a button above the field objects at 0 and above the Break cover at
	/// 5. The object's name is also its id.
	/// </summary>
	static GameObject Button(string id, float x, float z, float y = 6, GameObject parent = null, float width = 3, float depth = 2)
	{
		var go = Make(id, x, y, z, parent);
		Box(go, width, depth);
		go.AddComponent<ButtonId>().id = id;
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		Engine.Prefab(go);
		return go;
	}

	// First in every scene, in this order, so that Static.Start has loaded the save before any other
	// Start reads it.
	static void Shared(int track)
	{
		new GameObject("_StaticManager").AddComponent<Static>();
		new GameObject("_InAppBilling").AddComponent<InAppBilling>();
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 20, -8);
		var go = new GameObject("SoundManager");
		go.AddComponent<AudioSource>();
		var sound = go.AddComponent<SoundManager>();
		// Thirteen slots make Fx[n] the clip of Sn. Slot 0 stays null, and the loop fills slots 1
		// to 12.
		sound.Fx = new AudioClip[13];
		for (int i = 1; i < 13; i++) sound.Fx[i] = new AudioClip { name = "S" + i };
		sound.Music1 = new AudioClip { name = "music 1" };
		sound.Music2 = new AudioClip { name = "music 2" };
		sound.Track = track;
	}

	public static void Title()
	{
		Shared(1);
		var menu = new GameObject("TitleMenu").AddComponent<TitleMenu>();
		Button("TitleLogo", 0, 0, width: 12, depth: 4);
		Button("Start", 0, -7);
		Button("MoreGames", -8, -13);
		Button("Review", 0, -13);
		Button("Info", 8, -13);
		Button("Exit", 17, -18);
		// The packs float over the title at y 7 and 8. Yes and No, at y 9, are children of
		// ExitPack, so switching that pack off also hides them through the active check on
		// parents.
		menu.InfoPack = Make("InfoPack", 0, 7, -8);
		menu.ExitPack = Make("ExitPack", 0, 8, -8);
		Button("Yes", -3, -9, 9, menu.ExitPack);
		Button("No", 3, -9, 9, menu.ExitPack);
	}

	public static void MainMenu()
	{
		Shared(1);
	}

	static GameObject Fx(string name, float sec)
	{
		var go = Make(name, 0, 1, 0);
		go.AddComponent<AutoDestroy>().Sec = sec;
		return Prefab(go);
	}

	static GameObject Enemy(int type, int baseHP, int damage, GameObject mBullet, GameObject mBomb, GameObject critical, GameObject dead, GameObject hit)
	{
		// Everything is built at the origin with the parts as children. When Instantiate copies
		// the prefab, the HpBar, pFrozen, pLime and pPoison fields are remapped to the copy's own
		// children.
		var go = Make("Enemy" + type, 0, 0, 0);
		go.tag = "Enemy";
		Box(go, 1.6f, 1.6f);
		var enemy = go.AddComponent<Enemy>();
		enemy.Type = type;
		enemy.BaseHP = baseHP;
		enemy.Damage = damage;
		// Only types 4 and 7 get an mBullet prefab (Apple4 and Apple7), and only type 5 gets an
		// mBomb; the rest get null.
		enemy.mBullet = mBullet;
		enemy.mBomb = mBomb;
		enemy.pCritical = critical;
		enemy.DeadFX = dead;
		enemy.HitFX = hit;
		enemy.HpBar = Make("HpBar", 0, 0.5f, 1, go);
		enemy.pFrozen = Make("pFrozen", 0, 0.2f, 0, go);
		enemy.pLime = Make("pLime", 0, 0.2f, 0, go);
		enemy.pPoison = Make("pPoison", 0, 0.2f, 0, go);
		var body = Make("Body", 0, 0.1f, 0, go).AddComponent<SpriteScript>();
		body.TotalFrames = 4;
		body.aniType = 2;
		return Prefab(go);
	}

	static Texture2D Art(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	static GameObject Shot(string name, int type, Texture2D[] art)
	{
		var go = Make(name, 0, 0, 0);
		go.tag = "Bullet";
		Box(go, 0.6f, 0.6f);
		var bullet = go.AddComponent<Bullet>();
		bullet.Type = type;
		bullet.BulletTexture = Make("BulletTexture", 0, 0.1f, 0, go);
		// The art array is read by position: 0 Poison, 1 Slow, 2 Ice, 3 Sniper, the order in which
		// GameScene builds it.
		bullet.Poison = art[0];
		bullet.Slow = art[1];
		bullet.Ice = art[2];
		bullet.Sniper = art[3];
		return Prefab(go);
	}

	static GameObject SubCanon(int num, float z, Texture2D[] art)
	{
		var go = Make("Sub" + num + "Canon", -13, 0, z);
		var canon = go.AddComponent<SubCanon>();
		canon.SubNum = num;
		canon.Bullet = Shot("SubBullet" + num, 10 + num, art);
		canon.CanonPoison = art[0];
		canon.CanonSlow = art[1];
		canon.CanonIce = art[2];
		canon.CanonSniper = art[3];
		// The spawn point sits 1.5 ahead in z and sbPos sits 3 ahead; for sub 1 at z -2 that gives
		// -0.5 and 1.
		canon.sbSpawn = Make("sbSpawn", -13, 0, z + 1.5f, go).transform;
		Make("sbPos" + num, -13, 0, z + 3, go);
		// A sub cannon is not a prefab: it stays in the scene, switched off together with all its
		// children.
		go.SetActiveRecursively(false);
		return go;
	}

	static GameObject[] Zones(string name, string tag, float sec)
	{
		var zones = new GameObject[5];
		// Zone i gets sizes[i], so EFire0 and EFire1 are 9 by 9 and EFire4 is 16 by 16.
		float[] sizes = { 9, 9, 12, 14, 16 };
		for (int i = 0; i < 5; i++)
		{
			zones[i] = Make(name + i, 0, -6, 0);
			zones[i].tag = tag;
			Box(zones[i], sizes[i], sizes[i]).isTrigger = true;
			zones[i].AddComponent<AutoDestroy>().Sec = sec;
			Prefab(zones[i]);
		}
		return zones;
	}

	/// <summary>
	/// The level. Enemies come in from x 20 in seven lanes and stop at the line at x -9.8, where the
	/// player's cannon stands behind them at x -15. The numbers are placeholders that let a level 1 be
	/// won with the cannon and lost without it.
	/// </summary>
	public static void GameScene()
	{
		Shared(2);
		Box(Make("Ground", 0, -10, -8), 60, 40);

		var lanes = new Transform[15];
		var lane = Make("Lanes", 20, 0, -7);
		for (int i = 0; i < 15; i++) lanes[i] = Make("Lane" + i, 20, 0, -7, lane).transform;
		// Lane i, for i from 1 to 7, sits at z 5 - 3i, so lane 1 is at z 2 and lane 7 at z -16.
		// Lanes 0 and 8 to 10 keep the root's spot at (20, 0, -7).
		for (int i = 1; i <= 7; i++) lanes[i].position = new Vector3(20, 0, 5 - 3 * i);
		// Lanes 11 to 14 sit two units further right, at x 22, and at z 0.5, -2.5, -5.5 and -8.5.
		for (int i = 11; i <= 14; i++) lanes[i].position = new Vector3(22, 0, 3.5f - 3 * (i - 10));

		var critical = Make("pCritical", 0, 1, 0);
		critical.AddComponent<pCritical>().Sec = 0.5f;
		Prefab(critical);
		var dead = Fx("DeadFX", 0.5f);
		var hit = Fx("HitFX", 0.3f);
		var bomb = Fx("Bomb", 0.5f);
		var apple4 = Make("Apple4", 0, 0, 0);
		apple4.AddComponent<Apple>().Type = 4;
		var apple7 = Make("Apple7", 0, 0, 0);
		var arc = apple7.AddComponent<Apple>();
		arc.Type = 7;
		arc.mBomb = bomb;
		Prefab(apple4);
		Prefab(apple7);

		var game = new GameObject("GameManager").AddComponent<GameManager>();
		game.spawnPosition = lanes;
		game.Enemy1 = Enemy(1, 10, 2, null, null, critical, dead, hit);
		game.Enemy2 = Enemy(2, 6, 1, null, null, critical, dead, hit);
		game.Enemy3 = Enemy(3, 20, 3, null, null, critical, dead, hit);
		game.Enemy4 = Enemy(4, 8, 0, apple4, null, critical, dead, hit);
		game.Enemy5 = Enemy(5, 8, 5, null, bomb, critical, dead, hit);
		game.Enemy6 = Enemy(6, 40, 4, null, null, critical, dead, hit);
		game.Enemy7 = Enemy(7, 60, 0, apple7, null, critical, dead, hit);

		Texture2D[] art = { Art("Poison"), Art("Slow"), Art("Ice"), Art("Sniper") };
		game.Sub1Canon = SubCanon(1, -2, art);
		game.Sub2Canon = SubCanon(2, -12, art);

		// Break is 40 by 25 and centred at z -8, so it covers x -20 to 20 and z -20.5 to 4.5, the
		// whole field. At y 5 it lies under every other button.
		game.Breaker = Button("Break", 0, -8, 5, null, 40, 25);
		Button("Pause", 18, 3);
		game.MFire = Button("MagicFire", -17, -18.5f);
		game.MIce = Button("MagicIce", -13.5f, -18.5f);
		game.MGrv = Button("MagicGrv", -10, -18.5f);
		game.BtnPack = Make("BtnPack", 0, 8, -8);
		Button("Resume", -6, -8, 9, game.BtnPack);
		Button("PauseMenu", 0, -8, 9, game.BtnPack);
		Button("PauseRetry", 6, -8, 9, game.BtnPack);
		game.ResultPack = Make("ResultPack", 0, 8, -8);
		game.Face = Make("Face", -8, 8.5f, -4, game.ResultPack);
		game.Pannel = Make("Pannel", 0, 8.5f, -8, game.ResultPack);
		Button("Menu", -6, -15, 9, game.ResultPack);
		Button("Retry", 0, -15, 9, game.ResultPack);
		Button("Next", 6, -15, 9, game.ResultPack);

		game.EGuide1 = Make("EGuide1", 40, -7, 0);
		game.EGuide2 = Make("EGuide2", 40, -7, 0);
		game.EGuide3 = Make("EGuide3", 40, -7, 0);
		game.EGuideX = Make("EGuideX", 40, -7.2f, -19.5f);
		game.Freeze = Make("Freeze", 0, 7, -8);
		game.MobGage = Make("MobGage", 0, 7, 4);
		game.HPGage = Make("HPGage", -12, 7, 4);
		game.MPGage = Make("MPGage", -12, 7, 3);
		game.M1Gage = Make("M1Gage", -17, 7, -17);
		game.M2Gage = Make("M2Gage", -13.5f, 7, -17);
		game.M3Gage = Make("M3Gage", -10, 7, -17);
		game.gui42Right = new GUISkin();
		game.gui42 = new GUISkin();
		game.gui60 = new GUISkin();

		game.EFire = Zones("EFire", "FireZone", 1);
		game.EIced = Zones("EIced", "IcedZone", 1);
		var gravity = Make("EGrv", 0, -6, 0);
		gravity.tag = "GrvZone";
		Box(gravity, 9, 9).isTrigger = true;
		gravity.AddComponent<Gravity>();
		// Gravity is a single 9 by 9 zone, but it is still given as an array, like EFire and
		// EIced.
		game.EGrv = new[] { Prefab(gravity) };

		var canon = Make("PlayerCanon", -15, 0, -7);
		var player = canon.AddComponent<PlayerCanon>();
		player.Position = Make("Position", 0, -7, -7);
		var shots = new GameObject[6];
		for (int i = 1; i <= 5; i++)
		{
			// For i from 1 to 5 the spawn points fan across x -16.2 to -13.8 in steps of 0.6, all
			// at z -5.
			Make("bSpawn" + i, -15 + (i - 3) * 0.6f, 0, -5, canon);
			// The bPos points are children of Position and spread along z from -4 (i 1) to -10 (i
			// 5).
			Make("bPos" + i, 0, -7, -7 - (i - 3) * 1.5f, player.Position);
			shots[i] = Shot("Bullet" + i, i, art);
		}
		player.Bullet1 = shots[1];
		player.Bullet2 = shots[2];
		player.Bullet3 = shots[3];
		player.Bullet4 = shots[4];
		player.Bullet5 = shots[5];

		var spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
		spawner.spawnPosition = lanes;
		spawner.Dog = game.Enemy1;
		spawner.Gua = game.Enemy2;
		spawner.Turt = game.Enemy3;
		spawner.Monk = game.Enemy4;
		spawner.Peng = game.Enemy6;
		spawner.Croco = game.Enemy7;
	}
}
