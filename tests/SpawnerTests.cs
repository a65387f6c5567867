/*
 * Checks EnemySpawner in a loaded GameScene in two ways. One test calls the private EnemyCycle
 * directly with chosen lane patterns. The other lets the scene run after saving different levels
 * from MainMenu, then compares which enemy types appear.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SpawnerTests : Play
{
	static string[] Enemies() { return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.name).ToArray(); }

	[Fact]
	public void The_lanes_that_a_pattern_names_get_one_enemy_each()
	{
		Do("load GameScene");
		var spawner = Find<EnemySpawner>("EnemySpawner");
		spawner.EnemyTag = spawner.Dog;
		foreach (var pattern in new[] { 1234567, 345 })
		{
			spawner.EnemyPos = pattern;
			// EnemyCycle is non-public, so it is invoked through reflection; each call spawns one
			// enemy for each digit of EnemyPos.
			typeof(EnemySpawner).GetMethod("EnemyCycle", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spawner, null);
		}
		var lanes = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.transform.position).ToArray();
		Assert.All(lanes, p => Assert.Equal(20, p.x));
		// Digit d gives z = 3d - 19 (1 → -16, 7 → 2), so lanes 3, 4 and 5 appear twice.
		Assert.Equal(new float[] { -16, -13, -10, -10, -7, -7, -4, -4, -1, 2 }, lanes.Select(p => p.z).OrderBy(z => z));
		Assert.Equal(new[] { 10, 10 }, new[] { GameManager.SpawnMob, GameManager.CurrentMob });
	}

	[Fact]
	public void The_level_tier_sets_the_patterns_and_the_specials()
	{
		Do("load GameScene");
		Do("wait 20");
		Assert.All(Enemies(), name => Assert.Equal("Enemy1(Clone)", name));
		Assert.Equal(new[] { 4, 4 }, new[] { Enemies().Length, GameManager.SpawnMob });

		foreach (var lv in new[] { 41, 61 })
		{
			Do("load MainMenu");
			// The level is set and saved in MainMenu so that the next GameScene load reads it.
			Do("set _StaticManager Lv " + lv);
			Do("send _StaticManager Save");
			Do("load GameScene");
			var spawner = Find<EnemySpawner>("EnemySpawner");
			// Fixing both specials makes the tier difference visible: only Enemy6 at level 41,
			// Enemy6 and Enemy7 at 61.
			spawner.Special1 = 22;
			spawner.Special2 = 29;
			Do("wait 1.1");
			Assert.Equal(lv == 41 ? new[] { "Enemy6(Clone)" } : new[] { "Enemy6(Clone)", "Enemy7(Clone)" }, Enemies());
		}

		Do("load MainMenu");
		Do("set _StaticManager Lv 55");
		Do("send _StaticManager Save");
		Do("load GameScene");
		Do("wait 4.5");
		Assert.NotEmpty(Enemies());
	}
}
