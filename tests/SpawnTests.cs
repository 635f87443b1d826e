/*
 * Exercises the spawner components: the level spawner's vertical travel and per-tag caps,
 * spawn-only mode, the static spawner's caps and spawn point, and a trigger that copies its
 * settings onto the spawner. Spawned objects are counted by tag through Tagged. Each boss check
 * calls SpawnBoss twice, with a frame after each call, and expects a single clone.
 */
using UnityEngine;
using Xunit;

public class SpawnTests
{
	/// <summary>
	/// Counts every active object carrying the tag, so it includes all clones the spawner has made
	/// so far.
	/// </summary>
	static int Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	[Fact]
	public void spawner_bounces_and_spawns_each_kind_up_to_its_cap()
	{
		Play.Level(6, enemies: true);
		Play.Player.transform.position = new Vector3(0, 500, 0);
		Transform spawner = Play.Spawner.transform;
		// Both bounds start at 0, so the checks below only pass if the spawner's local y climbs to
		// at least 14 and also drops to -7 or lower within the 195 frames.
		float low = 0, high = 0;
		for (int i = 0; i < 195; i++)
		{
			Host.Frame(Play.Step);
			low = System.Math.Min(low, spawner.localPosition.y);
			high = System.Math.Max(high, spawner.localPosition.y);
		}
		Assert.InRange(high, 14, 17.5f);
		Assert.InRange(low, -10.5f, -7);
		Assert.Equal(3, Tagged("Fish"));
		Assert.Equal(2, Tagged("Enemy"));
		Assert.Equal(1, Tagged("RangeEnemy"));
		// The caps are asserted on each of these 150 frames, not only at the end, so a spawner
		// that briefly overshoots and then culls would still fail.
		for (int i = 0; i < 150; i++)
		{
			Host.Frame(Play.Step);
			Assert.True(Tagged("Fish") <= 3 && Tagged("Enemy") <= 2 && Tagged("RangeEnemy") <= 1);
		}

		Play.Spawner.SpawnBossPref = Host.Prefab(Scenes.Make("bossling"));
		Play.Spawner.SpawnBoss();
		Host.Frame(Play.Step);
		Play.Spawner.SpawnBoss();
		Host.Frame(Play.Step);
		// A second SpawnBoss call while a boss already exists must not add another, so exactly one
		// clone is found.
		Assert.Equal(1, Play.Count("bossling(Clone)"));
	}

	[Fact]
	public void spawn_only_moves_slowly_and_spawns_nothing()
	{
		Play.Level(4);
		Play.Spawner.spawnOnly = true;
		Play.Spawner.gameObject.active = true;
		Transform spawner = Play.Spawner.transform;
		// Starts far below any reachable height so the first sample always replaces it.
		float high = -100;
		for (int i = 0; i < 150; i++)
		{
			Host.Frame(Play.Step);
			high = System.Math.Max(high, spawner.localPosition.y);
		}
		// Compares the velocity's length to 10 at three decimal places, which checks speed
		// regardless of direction.
		Assert.Equal(10, Play.Spawner.rigidbody.velocity.magnitude, 3);
		Assert.InRange(high, 8, 8.4f);
		Assert.Equal(0, Tagged("Fish") + Tagged("Enemy") + Tagged("RangeEnemy"));
	}

	[Fact]
	public void static_spawner_stands_still_and_keeps_its_caps()
	{
		Host.Reset();
		GameObject go = Scenes.Make("statick", "Untagged", null, 5, 5);
		DinamikSpawnStatick spawn = go.AddComponent<DinamikSpawnStatick>();
		spawn.SpawnFishPref = new[] { Host.Prefab(Scenes.Make("fish", "Fish")) };
		spawn.SpawnEnemyPref = new[] { Host.Prefab(Scenes.Make("shark", "Enemy")) };
		spawn.SpawnRangePref = new[] { Host.Prefab(Scenes.Make("ranged", "RangeEnemy")) };
		spawn.SpawnBossPref = Host.Prefab(Scenes.Make("bossling"));
		// The caps map to tags as the asserts below show: fish 2 gives 2 "Fish", shurk 1 gives 1
		// "Enemy", enemy 0 gives no "RangeEnemy".
		spawn.fishNumState = 2; spawn.fishTimeState = 1;
		spawn.shurkNumState = 1; spawn.shurkTimeState = 1;
		spawn.enemyNumState = 0; spawn.enemyTimeState = 1;
		spawn.spawnOnly = true;
		// Three seconds with spawnOnly set must leave no fish, even though the interval is 1.
		Host.Run(3);
		Assert.Equal(0, Tagged("Fish"));
		spawn.spawnOnly = false;
		Host.Run(5);
		Assert.Equal(2, Tagged("Fish"));
		Assert.Equal(1, Tagged("Enemy"));
		Assert.Equal(0, Tagged("RangeEnemy"));
		// Spawned fish appear at the spawner's own position (5, 5, 0), which the spawner keeps
		// because it stands still.
		Assert.Equal(new Vector3(5, 5, 0), GameObject.FindGameObjectWithTag("Fish").transform.position);
		spawn.SpawnBoss();
		Host.Frame(Play.Step);
		spawn.SpawnBoss();
		Host.Frame(Play.Step);
		Assert.Equal(1, Play.Count("bossling(Clone)"));
	}

	[Fact]
	public void trigger_hands_its_intervals_caps_and_boss_to_the_spawner()
	{
		Play.Level(3);
		DinamikSpawn spawner = Play.Spawner;
		spawner.gameObject.active = true;
		spawner.SpawnBossPref = Host.Prefab(Scenes.Make("bossling"));
		GameObject go = Scenes.Make("trigger", "Untagged", spawner.transform, 0, 0);
		// Unparenting keeps the trigger from moving with the spawner after it is placed at the
		// spawner's location.
		go.transform.parent = null;
		go.AddComponent<Collider>().isTrigger = true;
		triggerSpawnController trigger = go.AddComponent<triggerSpawnController>();
		trigger.SpawnTimeEnemy = 1; trigger.SpawnTimeShurk = 2; trigger.SpawnTimeFish = 3;
		trigger.SpawnNumEnemy = 4; trigger.SpawnNumShurk = 5; trigger.SpawnNumFish = 6;
		trigger.SpawnBoss = true;
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		// The leading 1f makes the array float[], so the integer literals convert and compare
		// against the float interval fields.
		Assert.Equal(new[] { 1f, 2, 3 }, new[] { spawner.enemyTimeState, spawner.shurkTimeState, spawner.fishTimeState });
		Assert.Equal(new[] { 4, 5, 6 }, new[] { spawner.enemyNumState, spawner.shurkNumState, spawner.fishNumState });
		Assert.Equal(1, Play.Count("bossling(Clone)"));
	}
}
