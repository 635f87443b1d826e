/*
 * Checks enemy scripts in loaded levels. Enemies are spawned from the level spawner's prefabs
 * through Play.Shark, Play.Fish and Play.Ranged, and time is advanced with Host.Frame and
 * Host.Run. Health, score, cooldowns and random choices are read or preset through private fields
 * by reflection. Boss builds a boss inside Host.Build, while the trigger and mine cases build
 * their objects directly after Host.Reset. Results are judged by live clone counts, by destroyed
 * objects testing false, by player health and score, and by the sprite lines Play.Shows finds.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Enemy health is read as an int, and the player's below as a float, to match the casts each
	/// field needs.
	/// </summary>
	static int Health(Component ai) { return Play.Get<int>(ai, "curHealth"); }
	static float PlayerHealth { get { return Play.Get<float>(Play.Player, "curHealth"); } }

	[Fact]
	public void melee_enemies_cost_on_touch_score_on_death_and_time_out()
	{
		// On hard, a shark spawned 1.8 units along x reaches the player within two frames. It is
		// expected to be destroyed with one explosion, costing the player 5 health and the score
		// 10.
		Astrofish fish = Play.Level(4, hard: 1);
		fish.Score = 100;
		EnemyMeleeAI shark = Play.Shark(1.8f, 0);
		Play.Set(shark, "random", 1); // no health box to pick up at the contact
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		Assert.False(shark);
		Assert.Equal(95, PlayerHealth);
		Assert.Equal(90, fish.Score);
		Assert.Equal(1, Play.Count("explosion(Clone)"));

		// A prey fish keeps z at 0 as it moves, and killing it with 50 damage adds 5, taking the
		// score from 90 to 95.
		EnemyMeleeAI prey = Play.Fish(0, 20);
		Host.Frame(Play.Step);
		Assert.Equal(0, prey.transform.position.z);
		prey.AddjustCurrentHealth(-50);
		Host.Frame(Play.Step);
		Assert.Equal(95, fish.Score);

		// A shark spawned away from the player at (20,20) is expected to have turned within a
		// second. It must be gone after 8.1 seconds in all, although it was never hit.
		EnemyMeleeAI hunter = Play.Shark(20, 20);
		Host.Run(1);
		Assert.NotEqual(Quaternion.identity.eulerAngles, hunter.transform.eulerAngles);
		Host.Run(7.1f);
		Assert.False(hunter);
	}

	[Fact]
	public void each_kind_costs_its_own_health_and_jellyfish_drift()
	{
		Play.Level(4, hard: 1);
		Scenes.Make("FishTargetOne", "Untagged", null, -50);
		Scenes.Make("FishTargetTwo", "Untagged", null, -50, 10);
		EnemyMeleeAI newFish = Play.Fish(0, 30);
		newFish.fish = false;
		newFish.newFishAI = true;
		Host.Frame(Play.Step);
		newFish.transform.position = Play.Player.transform.position;
		Host.Frame(Play.Step);
		// Moving the newFishAI fish onto the player costs 1 health (100 to 99). A plain fish
		// placed 1 unit ahead costs nothing more over two frames.
		Assert.Equal(99, PlayerHealth);
		Play.Fish(Play.Player.transform.position.x + 1, 0);
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		Assert.Equal(99, PlayerHealth);

		EnemyMeleeAI jelly = Play.Fish(0, 30);
		jelly.fish = false;
		jelly.Jellyfish = true;
		Host.Frame(Play.Step);
		// The jellyfish spawned at y 30 is expected to have drifted up to between 34 and 35.2
		// after one frame and a second.
		Host.Run(1);
		Assert.InRange(jelly.transform.position.y, 34, 35.2f);
	}

	[Fact]
	public void ranged_enemy_keeps_its_distance_fires_and_hurts_on_touch()
	{
		Astrofish fish = Play.Level(3, hard: 1);
		GameObject.Find("NextLoadLevel").active = false;
		RangeMeleeAI near = Play.Ranged(10, 0);
		// A ranged enemy 10 units ahead fires one projectile on its first frame and two more
		// within 1.25 s, while staying more than 10 units ahead of the player. One torpedo follows
		// within another 2 s.
		Host.Frame(Play.Step);
		Assert.Equal(1, Play.Count("projectile(Clone)"));
		Host.Run(1.25f);
		Assert.Equal(3, Play.Count("projectile(Clone)"));
		Assert.True(near.transform.position.x - fish.transform.position.x > 10);
		Host.Run(2);
		Assert.Equal(1, Play.Count("torpedo(Clone)"));
		// One spawned 80 units ahead closes in within half a second, and its cooldownRocket value
		// is expected to drop by exactly 1 over 30 seconds.
		RangeMeleeAI far = Play.Ranged(fish.transform.position.x + 80, 0);
		Host.Run(0.5f);
		Assert.True(far.transform.position.x - fish.transform.position.x < 80);
		float rockets = Play.Get<float>(far, "cooldownRocket");
		Host.Run(30);
		Assert.Equal(rockets - 1, Play.Get<float>(far, "cooldownRocket"));

		fish.Score = 100;
		// One placed on the player is destroyed within two frames, costing the player one armour
		// star (3 to 2) and 20 score.
		RangeMeleeAI touching = Play.Ranged(fish.transform.position.x, fish.transform.position.y);
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		Assert.False(touching);
		Assert.Equal(2, Play.Get<int>(fish, "healthstar"));
		Assert.Equal(80, fish.Score);
		Host.Run(60);
		Assert.Equal(1, Play.Get<float>(far, "cooldownRocket"));

		// With random set to 1 the kill drops an ammobox, and the 100-damage kill brings the score
		// back from 80 to 100.
		Play.Set(far, "random", 1);
		far.AddjustCurrentHealth(-100);
		Host.Frame(Play.Step);
		Assert.False(far);
		Assert.Equal(1, Play.Count("ammobox(Clone)"));
		Assert.Equal(100, fish.Score);
	}

	/// <summary>
	/// Builds the boss at x 80 with range 60 and no gravity. It gets two damage meshes, engine and
	/// explosion prefabs, the given level-end prefab, and two engine children carrying
	/// ChildrenOff01 and ChildrenOff02.
	/// </summary>
	static RangeMeleeAI Boss(GameObject levelEnd)
	{
		RangeMeleeAI ai = null;
		Host.Build(() =>
		{
			GameObject b = Scenes.Make("boss", "Untagged", null, 80);
			b.AddComponent<Rigidbody>().useGravity = false;
			b.AddComponent<MeshRenderer>();
			ai = b.AddComponent<RangeMeleeAI>();
			ai.ifBoss = true;
			ai.range = 60;
			ai.mesh01 = new Mesh { name = "mesh01" };
			ai.mesh02 = new Mesh { name = "mesh02" };
			ai.engin01 = Host.Prefab(Scenes.Make("engine01"));
			ai.engin02 = Host.Prefab(Scenes.Make("engine02"));
			ai.explosion = Host.Prefab(Scenes.Make("explosion"));
			ai.LevelEnd = levelEnd;
			Scenes.Make("engineA", "Untagged", b.transform).AddComponent<ChildrenOff01>();
			Scenes.Make("engineB", "Untagged", b.transform).AddComponent<ChildrenOff02>();
		});
		return ai;
	}

	[Fact]
	public void boss_wakes_near_the_camera_and_changes_at_each_third()
	{
		Astrofish fish = Play.Level(3);
		RangeMeleeAI boss = Boss(Host.Prefab(Scenes.Make("LevelEnd")));
		Play.Set(boss, "random", 0);
		// On normal the boss is still asleep after the first frame, wakes within 3.2 s and shows
		// the full boss_hp_7 health sprite.
		Host.Frame(Play.Step);
		Assert.False(Play.Get<bool>(boss, "goboss"));
		Host.Run(3.2f);
		Assert.True(Play.Get<bool>(boss, "goboss"));
		Assert.True(Play.Shows("sprite boss_hp_7.png"));
		Assert.False(Play.Shows("sprite boss_hp_6.png"));
		// With cooldownRocket at 0.5 and timerAttack at 0, one frame leaves cooldownRocket
		// unchanged.
		Play.Set(boss, "cooldownRocket", 0.5f);
		Play.Set(boss, "timerAttack", 0f);
		Host.Frame(Play.Step);
		Assert.Equal(0.5f, Play.Get<float>(boss, "cooldownRocket"));

		// A hit turns the boss's material red at once. Within two frames mesh01 is swapped in, the
		// main camera shakes, one engine01 copy appears, engineA is removed and the sprite drops
		// to boss_hp_5. The colour is white again by 0.2 s.
		boss.AddjustCurrentHealth(-34);
		Assert.Equal(Color.red, boss.renderer.material.color);
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		Assert.Equal("mesh01", boss.GetComponent<MeshFilter>().mesh.name);
		Assert.True(GameObject.Find("Main Camera").transform.animation.IsPlaying("cam_BoomShake"));
		Assert.Equal(1, Play.Count("engine01(Clone)"));
		Assert.Null(GameObject.Find("engineA"));
		Assert.True(Play.Shows("sprite boss_hp_5.png"));
		Host.Run(0.2f);
		Assert.Equal(Color.white, boss.renderer.material.color);
		// With timeScale 0 the boss health sprites are not drawn; timeScale is set back to 1
		// before the test goes on.
		Time.timeScale = 0;
		Host.Frame(Play.Step);
		Assert.False(Play.Shows("boss_"));
		Time.timeScale = 1;

		// The next hit swaps in mesh02, spawns one engine02 and removes engineB.
		boss.AddjustCurrentHealth(-33);
		Host.Frame(Play.Step);
		Assert.Equal("mesh02", boss.GetComponent<MeshFilter>().mesh.name);
		Assert.Equal(1, Play.Count("engine02(Clone)"));
		Assert.Null(GameObject.Find("engineB"));

		// A killing hit destroys the boss, spawns one LevelEnd copy and gives a score of 20.
		boss.AddjustCurrentHealth(-100);
		Host.Frame(Play.Step);
		Assert.False(boss);
		Assert.Equal(1, Play.Count("LevelEnd(Clone)"));
		Assert.Equal(20, fish.Score);
	}

	[Fact]
	public void dunkleosteus_hurts_what_it_touches_drops_health_and_ends_the_level()
	{
		// Level 11 on hard holds the dunkleosteus, and enemies spawned at x 150 show what it
		// reaches in one frame. The ranged enemy at y 40 keeps 100 health while the one at y -6 is
		// down to 20, and the prey at y 5.5 is gone.
		Astrofish fish = Play.Level(11, hard: 1);
		fish.Score = 100;
		dunkleoteousAI boss = Play.Find<dunkleoteousAI>("dunkleosteus");
		Assert.True(Play.Shows("sprite boss_hp_7.png"));
		EnemyMeleeAI shark = Play.Shark(150, -40);
		RangeMeleeAI farRanged = Play.Ranged(150, 40);
		EnemyMeleeAI prey = Play.Fish(150, 5.5f);
		RangeMeleeAI ranged = Play.Ranged(150, -6);
		Host.Frame(Play.Step);
		Assert.Equal(20, shark.curHealth);
		Assert.Equal(100, Health(farRanged));
		Assert.Equal(20, Health(ranged));
		Assert.False(prey);

		// Putting the boss 3 units from the player drops player health to 20 and the score from
		// 100 to 69 in one frame.
		boss.transform.position = fish.transform.position + new Vector3(3, 0, 0);
		Host.Frame(Play.Step);
		Assert.Equal(20, Play.Get<float>(fish, "curHealth"));
		Assert.Equal(69, fish.Score);

		// With a fixed seed, 60 zero-damage hits are expected to drop at least one hpbox. The kill
		// then spawns LevelEnd and brings the score to 2569.
		Random.seed = 1;
		for (int i = 0; i < 60; i++) boss.AddjustCurrentHealth(0);
		Assert.True(Play.Count("hpbox(Clone)") > 0);
		boss.AddjustCurrentHealth(-100);
		Host.Frame(Play.Step);
		Assert.False(boss);
		Assert.Equal(1, Play.Count("LevelEnd(Clone)"));
		Assert.Equal(2569, fish.Score);
	}

	[Fact]
	public void dunkleosteus_trigger_sends_its_attack_to_the_boss()
	{
		Host.Reset();
		GameObject boss = Scenes.Make("boss", "boss");
		boss.AddComponent<Animation>();
		boss.AddComponent<dunkleosteusAnim>();
		// Index 0 stays empty, so each trigger's index matches its CurrentAnimation and its x of i
		// × 100.
		dunkleosteusTrigger[] triggers = new dunkleosteusTrigger[5];
		for (int i = 1; i <= 4; i++)
		{
			GameObject t = Scenes.Make("trigger" + i, "Untagged", null, i * 100);
			t.AddComponent<Collider>().isTrigger = true;
			triggers[i] = t.AddComponent<dunkleosteusTrigger>();
			triggers[i].CurrentAnimation = i;
		}
		GameObject spawner = Scenes.Make("spawner", "DinamikSpawn");
		spawner.AddComponent<Rigidbody>().useGravity = false;
		spawner.AddComponent<Collider>();
		Host.Frame(Play.Step);
		// Each entry first parks the spawner at x -100 for a frame, so arriving at the trigger
		// counts as a fresh entry rather than staying inside.
		System.Action<int> enter = i =>
		{
			spawner.transform.position = new Vector3(-100, 0, 0);
			Host.Frame(Play.Step);
			spawner.transform.position = new Vector3(i * 100, 0, 0);
			Host.Frame(Play.Step);
		};
		// Trigger 1 starts boss_attack_dn, and trigger 2 straight after leaves it playing. After
		// 11 s, trigger 2 starts boss_attack_up and trigger 4 stops it. After trigger 3 and 11.1
		// s, one of the two attacks is playing.
		enter(1);
		Assert.True(boss.transform.animation.IsPlaying("boss_attack_dn"));
		enter(2);
		Assert.True(boss.transform.animation.IsPlaying("boss_attack_dn"));
		Host.Run(11);
		enter(2);
		Assert.True(boss.transform.animation.IsPlaying("boss_attack_up"));
		enter(4);
		Assert.False(boss.transform.animation.IsPlaying("boss_attack_up"));
		enter(3);
		Host.Run(11.1f);
		Assert.True(boss.transform.animation.IsPlaying("boss_attack_up") || boss.transform.animation.IsPlaying("boss_attack_dn"));
	}

	[Fact]
	public void mine_explodes_on_any_collision()
	{
		Host.Reset();
		GameObject mineGo = Scenes.Make("mine");
		mineGo.AddComponent<Collider>();
		mineGo.AddComponent<mine>().explosion = Host.Prefab(Scenes.Make("explosion"));
		// A rock with a collider 5 units away leaves the mine intact. A Junk body with a Rigidbody
		// placed 0.5 units away sets it off within a frame, leaving one explosion.
		Scenes.Make("rock", "Untagged", null, 5).AddComponent<Collider>();
		Host.Run(0.2f);
		Assert.True(mineGo);
		GameObject junk = Scenes.Make("junk", "Junk", null, 0.5f);
		junk.AddComponent<Rigidbody>();
		junk.AddComponent<Collider>();
		Host.Frame(Play.Step);
		Assert.False(mineGo);
		Assert.Equal(1, Play.Count("explosion(Clone)"));
	}
}
