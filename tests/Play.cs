using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the game: a fresh engine, the game's static fields cleared, an
/// empty save file, and the example's scenes.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string save = Path.GetTempFileName();

	protected Play()
	{
		Engine.Reset();
		Restart();
		PlayerPrefs.path = save;
		Scenes.Register();
	}

	public void Dispose() { File.Delete(save); }

	// What a new start of the program forgets: every static field of the game's own classes.
	protected static void Restart()
	{
		Engine.Reset();
		foreach (var f in typeof(Static).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
	}

	protected static void Do(string line) { Program.Command(line.Split(' ')); }

	protected static T Find<T>(string name) where T : Component { return Engine.Named(name).GetComponent<T>(); }

	protected static bool Printed(string line) { return Engine.printed.Contains(line); }

	protected static void Aim(Vector3 world)
	{
		var p = Camera.main.WorldToScreenPoint(world);
		Input.mousePosition = new Vector3(p.x, p.y, 0);
	}

	// Runs frames until the enemy is first hit, for at most that many seconds, and tells where it
	// stood then.
	protected static float FirstHit(Enemy enemy, float seconds)
	{
		int hp = enemy.HP;
		for (int frame = 0; frame < seconds * 60 && enemy.HP == hp; frame++) Engine.Frame();
		return enemy.transform.position.x;
	}

	// An enemy as GameManager spawns it, facing the line.
	protected static Enemy Spawn(GameObject prefab, float x, float z)
	{
		var go = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.Euler(0, 180, 0));
		GameManager.SpawnMob += 1;
		GameManager.CurrentMob += 1;
		return go.GetComponent<Enemy>();
	}

	// The level after Tap to Start, for a profile saved first from the main menu. The lane-group
	// spawner is switched off so that only GameManager spawns, and the shot that the tap itself fires
	// is given a second to leave the field.
	protected static GameManager Level(params string[] profile)
	{
		Do("load MainMenu");
		foreach (var setting in profile) Do("set _StaticManager " + setting);
		Do("send _StaticManager Save");
		Do("load GameScene");
		Engine.Named("EnemySpawner").SetActiveRecursively(false);
		Do("click Break");
		Do("wait 1");
		return Find<GameManager>("GameManager");
	}
}
