/*
 * Checks the player script Astrofish on loaded levels, driving it with touch, mouse, axis and key
 * input sent through Host. Private health, air, cooldown and score fields are read by reflection,
 * and the HUD through the lines Play.Shows finds. Cases cover reading the save, flight and the
 * joystick, guns and torpedoes, air and damage, score rules per difficulty, the pause shop, the
 * jump, the level exit and death. Most start from Play.Level, which presets the save as New Game
 * does.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// Touch points of the fire and torpedo buttons.
	/// </summary>
	const float FireX = 1220, FireY = 650, TorpedoX = 1000, TorpedoY = 750;

	static float Health(Astrofish fish) { return Play.Get<float>(fish, "curHealth"); }
	static float Air(Astrofish fish) { return Play.Get<float>(fish, "Air"); }
	/// <summary>
	/// Press, run for the given time, release, then run one more frame so the release is handled
	/// before the next check.
	/// </summary>
	static void Hold(float x, float y, float seconds) { Host.Press(x, y); Host.Run(seconds); Host.Release(); Host.Frame(Play.Step); }

	[Fact]
	public void level_start_reads_the_save_into_the_hud()
	{
		// The saved stars, score, torpedo count and SoundOff show up as armour sprite 2, the score
		// and torpedo texts, and a listener volume of 0. The bars start full, and the fade is
		// disabled by 1 s.
		Play.Scene(3, ("Player Star", 2), ("Player Score", 120), ("Player Torped", 7), ("Player SoundOff", 1));
		Assert.True(Play.Shows("text \"120\" at 1125,4"));
		Assert.True(Play.Shows("text \"7\" at 1110,760"));
		Assert.True(Play.Shows("sprite param_armor_2.png"));
		Assert.False(Play.Shows("param_armor_3.png"));
		Assert.True(Play.Shows("bar param_hp_full.png 1.00"));
		Assert.True(Play.Shows("bar param_air_full.png 1.00"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Play.Shows("GUI.Label"));
		Host.Run(1);
		Assert.False(Play.Player.GetComponent<FadeCamera>().enabled);
	}

	[Fact]
	public void flight_forward_joystick_dead_zone_and_gravity()
	{
		Astrofish fish = Play.Level();
		Transform t = fish.transform;
		// Forward flight covers about 10 units a second. Holding the joystick at (128,600) for 1 s
		// climbs about 13 while x keeps rising by about 10.
		Host.Run(1);
		Assert.InRange(t.position.x, 9.5f, 10.5f);
		Hold(128, 600, 1);
		Assert.InRange(t.position.y, 12.5f, 13.5f);
		Assert.InRange(t.position.x, 19.5f, 20.7f);
		// A hold at (140,666.67) moves nothing in y, so that point lies inside the dead zone. A
		// hold at (60,666.67) leaves x about 5 lower than before it.
		Hold(140, 666.67f, 1);
		Assert.InRange(t.position.y, 12.5f, 13.5f);
		float x = t.position.x;
		Hold(60, 666.67f, 1);
		Assert.InRange(t.position.x, x - 5.5f, x - 4.5f);

		// With gravity on for 1.2 s, speedController reaches 0 and the jet emitter stops. With
		// gravity off again it recovers to about 0.1 within a second and emits.
		fish.rigidbody.useGravity = true;
		Host.Run(1.2f);
		Assert.Equal(0, Play.Get<float>(fish, "speedController"));
		Assert.False(fish.GetComponentInChildren<ParticleEmitter>().emit);
		fish.rigidbody.useGravity = false;
		Host.Run(1);
		Assert.InRange(Play.Get<float>(fish, "speedController"), 0.09f, 0.11f);
		Assert.True(fish.GetComponentInChildren<ParticleEmitter>().emit);
	}

	[Fact]
	public void gun_fires_once_per_cooldown_with_mass_ammo_on_top()
	{
		Astrofish fish = Play.Level();
		fish.massGunAmmo = 2;
		// The two mass-gun rounds are used up, and the remaining 3 or 4 shots fit a second of the
		// default cooldown.
		Hold(FireX, FireY, 1);
		Assert.Equal(0, fish.massGunAmmo);
		Assert.InRange(Play.Count("projectile(Clone)") - 2, 3, 4);

		// A 0.1 s cooldown gives 1 / 0.1 = 10 shots a second, checked as 9 to 11.
		Play.Set(fish, "cooldownGun", 0.1f);
		int before = Play.Count("projectile(Clone)");
		Hold(FireX, FireY, 1);
		Assert.InRange(Play.Count("projectile(Clone)") - before, 9, 11);
	}

	[Fact]
	public void torpedo_needs_stock_and_cooldown_and_pc_controls_work()
	{
		Astrofish fish = Play.Level();
		// With no torpedo stock nothing fires. With 2 in stock, a 1 s hold fires both and the HUD
		// shows 0.
		Hold(TorpedoX, TorpedoY, 0.5f);
		Assert.Equal(0, Play.Count("torpedo(Clone)"));
		fish.Rocket = 2;
		Hold(TorpedoX, TorpedoY, 1);
		Assert.Equal(2, Play.Count("torpedo(Clone)"));
		Assert.True(Play.Shows("text \"0\" at 1110,760"));

		// In pc mode the right mouse button fires a torpedo and one frame of the left button fires
		// one shot. The Vertical axis climbs about 13 a second, as the joystick does.
		fish.pc = true;
		fish.Rocket = 1;
		Host.Run(0.5f);
		Host.SetMouseButton(1, true);
		Host.Run(0.5f);
		Host.SetMouseButton(1, false);
		Assert.Equal(3, Play.Count("torpedo(Clone)"));
		int shots = Play.Count("projectile(Clone)");
		Host.SetMouseButton(0, true);
		Host.Frame(Play.Step);
		Host.SetMouseButton(0, false);
		Assert.Equal(shots + 1, Play.Count("projectile(Clone)"));
		float y = fish.transform.position.y;
		Host.SetAxis("Vertical", 1);
		Host.Run(1);
		Assert.InRange(fish.transform.position.y - y, 12.5f, 13.5f);
	}

	[Fact]
	public void air_drains_then_health_and_damage_broadcasts()
	{
		Astrofish fish = Play.Level(hard: 1);
		// On hard, air drains about 1 a second from 70, and AddAir(25) is capped at 70.
		Host.Run(1);
		Assert.InRange(Air(fish), 68.9f, 69.1f);
		fish.AddAir(25);
		Host.Frame(Play.Step);
		Assert.Equal(70, Air(fish));
		// With no air, health falls about 5 a second; cheatAir holds air at 50.
		Play.Set(fish, "Air", 0f);
		Host.Run(1);
		Assert.InRange(Health(fish), 94.9f, 95.1f);
		fish.cheatAir = true;
		Play.Set(fish, "Air", 50f);
		Host.Run(0.5f);
		Assert.Equal(50, Air(fish));

		// On hard, 20 damage costs the full 20 (95 to 75) and switches on the dmg flash.
		fish.AddjustCurrentHealth(-20);
		Assert.True(Play.Find<MeshRenderer>("dmg").enabled);
		Assert.InRange(Health(fish), 74.9f, 75.1f);
		fish.AddjustCurrentHealth(-60);
		Host.Frame(Play.Step);
		Assert.False(Play.Get<bool>(fish, "warningSoundBool"));
	}

	[Fact]
	public void normal_halves_damage_and_armour_refills_health()
	{
		Astrofish fish = Play.Level(hard: 0);
		// On normal, 20 damage costs only 10.
		fish.AddjustCurrentHealth(-20);
		Assert.Equal(90, Health(fish));
		// Dropping to 1 health uses an armour star (3 to 2) and refills health to 100 within a
		// frame.
		Play.Set(fish, "curHealth", 1f);
		Host.Frame(Play.Step);
		Assert.Equal(2, Play.Get<int>(fish, "healthstar"));
		Assert.Equal(100, Health(fish));
		Assert.True(Play.Shows("sprite param_armor_2.png"));
	}

	[Fact]
	public void score_rules_on_normal_and_hard()
	{
		Astrofish fish = Play.Level(hard: 0);
		// On normal, a negative amount leaves Score at 100 but still lowers ScoreAll to 70. Score
		// is capped at 9999999.
		fish.AddScore(100);
		fish.AddScore(-30);
		Assert.Equal(100, fish.Score);
		Assert.Equal(70, Play.Get<int>(fish, "ScoreAll"));
		Assert.True(Play.Shows("text \"100\" at 1125,4"));
		fish.AddScore(20000000);
		Host.Frame(Play.Step);
		Assert.Equal(9999999, fish.Score);
		Assert.True(Play.Shows("text \"9999999\" at 1125,4"));

		fish = Play.Level(hard: 1);
		// On hard, 100 − 130 clamps Score at 0 while ScoreAll goes to −30.
		fish.AddScore(100);
		fish.AddScore(-130);
		Host.Frame(Play.Step);
		Assert.Equal(0, fish.Score);
		Assert.Equal(-30, Play.Get<int>(fish, "ScoreAll"));
		Assert.True(Play.Shows("text \"0\" at 1125,4"));
	}

	[Fact]
	public void pause_opens_the_shop_buys_and_resumes_or_leaves()
	{
		Astrofish fish = Play.Level();
		fish.Score = 300;
		// The tap at (1240,30) pauses: timeScale is 0, audio is paused, the shop prices are shown
		// and the joystick is hidden. Armour shows its false image because 300 is below its 350
		// price.
		Host.Tap(1240, 30);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		foreach (string price in new[] { "300", "350", "250", "550" }) Assert.True(Play.Shows("text \"" + price + "\""), price);
		Assert.True(Play.Shows("button mall_torpedo.png"));
		Assert.True(Play.Shows("disabled button mall_armor_false.png"));
		Assert.False(Play.Shows("joystick"));
		// Buying a torpedo at (286,190) costs 250, taking 300 to 50, and its price rises to 750.
		// The stock of 1 plus 5 then gives 6.
		Host.Tap(286, 190);
		Assert.Equal(50, fish.Score);
		Assert.True(Play.Shows("text \"750\""));
		fish.Addtorpedo(5);
		Assert.Equal(6, fish.Rocket);
		// (340,290) resumes and (250,290) leaves for the main menu with timeScale back at 1.
		// Escape and an application pause both open the shop.
		Host.Tap(340, 290);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Shows("joystick"));

		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Play.Step);
		Assert.Equal(0, Time.timeScale);
		Host.Tap(250, 290);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("0_mainmenu", Application.loadedLevelName);

		fish = Play.Level();
		Host.Pause();
		Host.Frame(Play.Step);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shows("sprite mall_bg.png"));
	}

	[Fact]
	public void armour_and_speed_prices_rise_and_stop_at_max()
	{
		Astrofish fish = Play.Level();
		fish.Score = 100000;
		Host.Tap(1240, 30);
		// Two armour buys, at 350 and then 1050, take the stars from 3 to 5. The price then reads
		// MAX and its button is disabled, so the third tap changes nothing.
		Host.Tap(230, 190);
		Assert.Equal(100000 - 350, fish.Score);
		Assert.True(Play.Shows("text \"1050\""));
		Host.Tap(230, 190);
		Assert.True(Play.Shows("text \"MAX\""));
		Host.Tap(230, 190);
		Assert.Equal(5, Play.Get<int>(fish, "healthstar"));
		Assert.True(Play.Shows("disabled button mall_armor.png"));
		// Five speed buys bring cooldownGun to about 0.1 and the price to MAX. After resuming,
		// SavePrefs stores sellSpeed 4.
		for (int i = 0; i < 5; i++) Host.Tap(340, 190);
		Assert.InRange(Play.Get<float>(fish, "cooldownGun"), 0.09f, 0.11f);
		Assert.True(Play.Shows("text \"MAX\" at 750,475"));
		Assert.True(Play.Shows("disabled button mall_speed.png"));
		Host.Tap(340, 290);
		fish.SavePrefs();
		Assert.Equal(4, PlayerPrefs.GetInt("Player sellSpeed"));
		Assert.Equal(4, PlayerPrefs.GetInt("Player Level"));
	}

	[Fact]
	public void target_blinks_once_affordable_until_paused()
	{
		Astrofish fish = Play.Level();
		Host.Frame(Play.Step);
		// With a score of 800 the ui_target sprite blinks: shown at 0.7 s, hidden 0.33 s later and
		// shown again after another 0.33 s. Pausing hides it.
		fish.Score = 800;
		Host.Run(0.7f);
		Assert.True(Play.Shows("sprite ui_target.png (x:1171.20, y:48.00, width:54.00"));
		Host.Run(0.33f);
		Assert.False(Play.Shows("ui_target.png"));
		Host.Run(0.33f);
		Assert.True(Play.Shows("ui_target.png"));
		Host.Tap(1240, 30);
		Host.Run(0.7f);
		Assert.False(Play.Shows("ui_target.png"));
	}

	[Fact]
	public void jump_pulls_to_its_target_and_the_anim_trigger_gives_control_back()
	{
		Astrofish fish = Play.Level();
		// The jump trigger at x 5 with ID 1 pulls the player toward JumpAnimOne at (20,10). The
		// jumpUp area of radius 4 there, with anim ID 1, starts jump01.
		Scenes.Make("JumpAnimOne", "Untagged", null, 20, 10);
		GameObject jump = Scenes.Make("jump", "Untagged", null, 5);
		jump.AddComponent<Collider>().isTrigger = true;
		jump.AddComponent<startJump>().JumpTriggerID = 1;
		GameObject up = Scenes.Make("jumpUp", "Untagged", null, 20, 10);
		Collider upArea = up.AddComponent<Collider>();
		upArea.isTrigger = true;
		upArea.radius = 4;
		up.AddComponent<StartJumpAnim>().JumpAnimID = 1;
		// Mid-jump the joystick is hidden, score_up is disabled and the player climbs faster than
		// 5 a second. After a pause and resume, control returns within 1.4 s with jump01 playing
		// and targetSpawn cleared.
		Host.Run(0.6f);
		Assert.False(Play.Shows("joystick"));
		Assert.True(Play.Shows("disabled button score_up.png"));
		Assert.True(fish.rigidbody.velocity.y > 5);
		Host.Pause();
		Host.Frame(Play.Step);
		Host.Tap(340, 290);
		Host.Run(1.4f);
		Assert.True(fish.animation.IsPlaying("jump01"));
		Assert.True(Play.Shows("joystick"));
		Assert.Null(fish.targetSpawn);

		// A ranged enemy spawned at x 5 is at 50 health one frame later.
		RangeMeleeAI ranged = Play.Ranged(5);
		Host.Frame(Play.Step);
		Assert.Equal(50, Play.Get<int>(ranged, "curHealth"));

		Scenes.Make("NEW_LvL_boss");
		// Jump(8) targets the NEW_LvL_boss object and sets speedJump to 0.
		fish.Jump(8);
		Assert.Equal("NEW_LvL_boss", fish.targetSpawn.name);
		Assert.Equal(0, Play.Get<float>(fish, "speedJump"));
	}

	[Theory]
	[InlineData(3, "0_loading")]
	[InlineData(11, "0_mainmenu")]
	public void next_level_saves_fades_and_loads(int level, string next)
	{
		Astrofish fish = Play.Level(level);
		fish.Score = 40;
		// At x 275 the player reaches the level exit. The next level and the score are saved at
		// once, and the load comes after more than 3.8 s and by 4.1 s. Level 3 leads to 0_loading
		// and level 11 to 0_mainmenu.
		fish.transform.position = new Vector3(275, 0, 0);
		Host.Frame(Play.Step);
		Assert.Equal(level + 1, PlayerPrefs.GetInt("Player Level"));
		Assert.Equal(40, PlayerPrefs.GetInt("Player Score"));
		Host.Run(3.8f);
		Assert.Equal(level, Application.loadedLevel);
		Host.Run(0.3f);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void a_ranged_enemy_entering_the_exit_takes_200()
	{
		Play.Level();
		// A ranged enemy spawned at x 300 is destroyed within two frames with one explosion.
		RangeMeleeAI ranged = Play.Ranged(300);
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		Assert.False(ranged);
		Assert.Equal(1, Play.Count("explosion(Clone)"));
	}

	[Fact]
	public void death_explodes_fades_and_reloads_the_level()
	{
		Astrofish fish = Play.Level(4);
		Host.Run(1);
		// With no stars and no health the player dies in one frame. The banner shows again, the
		// collider and script are disabled, one explosion appears and the jet is removed. The fade
		// label shows by 1 s, and the same level is reloaded by 2.1 s with a new Astrofish.
		Play.Set(fish, "healthstar", 0);
		Play.Set(fish, "curHealth", 0f);
		MobclixAndroid.hideBanner(true);
		Host.Frame(Play.Step);
		Assert.False(MobclixAndroid.bannerHidden);
		Assert.False(fish.GetComponent<CapsuleCollider>().enabled);
		Assert.False(fish.enabled);
		Assert.Equal(1, Play.Count("explosion(Clone)"));
		Assert.Null(GameObject.Find("jet"));
		Host.Run(1);
		Assert.True(Play.Shows("GUI.Label"));
		Host.Run(1.1f);
		Assert.Equal(4, Application.loadedLevel);
		Assert.NotSame(fish, Play.Player);
	}
}
