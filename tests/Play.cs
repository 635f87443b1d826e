// Test helpers: load a scene of the example on the stand-in host, as the program does.
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public const float Step = 1 / 30f;

	/// <summary>Loads a scene of the example after a fresh start with these saved values.</summary>
	public static void Scene(int index, params (string key, int value)[] saved)
	{
		Host.Reset();
		Scenes.Register();
		foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
		Host.Load(index);
		Host.Frame(Step);
	}

	/// <summary>A level as New Game leaves the saved data, on normal (hard 0) or hard (1); the
	/// spawner is switched off unless enemies are asked for.</summary>
	public static Astrofish Level(int level = 3, int hard = 0, bool enemies = false)
	{
		Host.Reset();
		Scenes.Register();
		PlayerPrefs.SetInt("Player Star", 3);
		PlayerPrefs.SetInt("Player Level", level);
		PlayerPrefs.SetFloat("Player Speed", 0.3f);
		PlayerPrefs.SetInt("Player Hardmod", hard);
		Host.Load(level);
		Spawner = Find<DinamikSpawn>("spawner");
		Spawner.gameObject.active = enemies;
		Host.Frame(Step);
		return Player;
	}

	public static DinamikSpawn Spawner;

	/// <summary>A copy of a prefab at a point.</summary>
	public static T Spawn<T>(GameObject prefab, float x, float y = 0) where T : Component
	{
		return ((GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity)).GetComponent<T>();
	}
	public static RangeMeleeAI Ranged(float x, float y = 0) { return Spawn<RangeMeleeAI>(Spawner.SpawnRangePref[0], x, y); }
	public static EnemyMeleeAI Shark(float x, float y = 0) { return Spawn<EnemyMeleeAI>(Spawner.SpawnEnemyPref[0], x, y); }
	public static EnemyMeleeAI Fish(float x, float y = 0) { return Spawn<EnemyMeleeAI>(Spawner.SpawnFishPref[0], x, y); }

	public static Astrofish Player { get { return (Astrofish)Object.FindObjectOfType(typeof(Astrofish)); } }
	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>A private field of a script, read or written as the inspector would.</summary>
	public static T Get<T>(object o, string field) { return (T)Field(o, field).GetValue(o); }
	public static void Set(object o, string field, object value) { Field(o, field).SetValue(o, value); }
	static FieldInfo Field(object o, string field) { return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }

	public static bool Shows(string text) { return Host.OnScreen().Exists(s => s.Contains(text)); }
	public static int Count(string name) { return System.Array.FindAll(Host.LiveOf<Transform>(), t => t.name == name).Length; }
}
