// The scenes, built in code from src/'s scripts: only the objects, names, tags, components, fields
// and prefabs that those scripts look up. There is no art; styles, textures and clips carry names.
using UnityEngine;

public static class Scenes
{
	public const string FinalScore = "0_finalscore";

	public static void Register()
	{
		Host.AddScene(0, "0_mainmenu", MainMenu);
		Host.AddScene(1, "0_loading", Loading);
		for (int i = 3; i <= 11; i++)
		{
			// A for loop shares one variable across iterations; without this copy every lambda
			// would build level 12.
			int level = i;
			Host.AddScene(level, "level" + level, () => Level(level));
		}
		Host.AddScene(12, FinalScore, Final);
	}

	/// <summary>
	/// x and y are local, so relative to parent when one is given; z is always 0.
	/// </summary>
	public static GameObject Make(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name) { tag = tag };
		// The parent is set first so the position that follows is read relative to it.
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GUIStyle Style(string name) { return new GUIStyle { name = name }; }
	static Texture Tex(string name) { return new Texture { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Every scene builds its own toolkit object named "UI".
	/// </summary>
	static UIToolkit Toolkit() { return Make("UI").AddComponent<UIToolkit>(); }

	static void MainMenu()
	{
		GameObject go = Make("Menu");
		go.AddComponent<AudioSource>().clip = Clip("menu_intro");
		go.AddComponent<GUITexture>();
		go.AddComponent<FadeCamera>();
		Menu menu = go.AddComponent<Menu>();
		menu.normal = Style("normal"); menu.hard = Style("hard");
		menu.music = Style("music"); menu.sound = Style("sound");
		menu.musicOff = Style("musicOff"); menu.soundOff = Style("soundOff");
		menu.menuApply = Style("menuApply");
		menu.menubg = Tex("menubg"); menu.optionsbg = Tex("optionsbg"); menu.shadow = Tex("shadow");
		menu.buttUp = Clip("buttUp"); menu.menuClip = Clip("menuClip");

		GameObject tangent = Make("tangent");
		tangent.AddComponent<Animation>();
		tangent.AddComponent<menuTangentControll>();

		GameObject sound = Make("menusound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<menusound>().menuClip = Clip("menuClip");
		Toolkit();
	}

	static void Loading()
	{
		GameObject go = Make("loading");
		go.AddComponent<GUITexture>();
		go.AddComponent<FadeCamera>();
		loading load = go.AddComponent<loading>();
		load.loadingButton = Style("loadingButton");
		load.logo = Tex("logo");
		load.button = Tex("button");
		Toolkit();
	}

	static void Final()
	{
		Make("finalsc").AddComponent<finalsc>().fontToolkit = Toolkit();
	}

	static GameObject Body(string name, string tag, float radius)
	{
		GameObject go = Make(name, tag);
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<Collider>().radius = radius;
		return go;
	}

	static GameObject Pickup<T>(string name, float x) where T : MonoBehaviour
	{
		GameObject go = Make(name, "Untagged", null, x);
		go.AddComponent<Collider>().isTrigger = true;
		go.AddComponent<T>();
		return go;
	}

	static Rigidbody Shot(string name)
	{
		Rigidbody body = Make(name).AddComponent<Rigidbody>();
		body.useGravity = false;
		return body;
	}

	static EnemyMeleeAI Melee(string name, string tag, GameObject explosion, GameObject hpbox, GameObject air)
	{
		GameObject go = Body(name, tag, 1);
		go.AddComponent<Animation>();
		EnemyMeleeAI ai = go.AddComponent<EnemyMeleeAI>();
		ai.explosion = explosion; ai.hpbox = hpbox; ai.airbooble = air;
		return ai;
	}

	/// <summary>The "dmg" child that damageUp shows for a moment.</summary>
	static void HitFlash(GameObject owner)
	{
		GameObject dmg = Make("dmg", "Untagged", owner.transform);
		dmg.AddComponent<MeshRenderer>().enabled = false;
		dmg.AddComponent<dmgUp>();
	}

	/// <summary>Build indices 3 to 11; 11, the last, also holds the boss.</summary>
	public static void Level(int level)
	{
		UIToolkit ui = Toolkit();

		// Templates go through Host.Prefab, and the scripts are given the objects it returns.
		GameObject explosion = Host.Prefab(Make("explosion"));
		GameObject hpbox = Host.Prefab(Pickup<addhitpoint>("hpbox", 0));
		GameObject ammobox = Host.Prefab(Pickup<addammo>("ammobox", 0));
		GameObject air = Host.Prefab(Pickup<addair>("air_bubble", 0));
		GameObject levelEnd = Host.Prefab(Make("LevelEnd"));
		Rigidbody projectile = Shot("projectile"), torpedo = Shot("torpedo");
		// The returned objects go unused; the weapons below hold the Rigidbodies made by Shot.
		Host.Prefab(projectile.gameObject); Host.Prefab(torpedo.gameObject);

		GameObject player = Make("Mplayer", "Player");
		Rigidbody body = player.AddComponent<Rigidbody>();
		body.useGravity = false; body.drag = 10;
		player.AddComponent<CapsuleCollider>().radius = 1;
		player.AddComponent<AudioSource>();
		player.AddComponent<Animation>();
		player.AddComponent<FadeCamera>();
		player.AddComponent<imDie>().explosion = explosion;
		Astrofish fish = player.AddComponent<Astrofish>();
		fish.GUIToolkit = ui; fish.fontToolkit = ui;
		fish.pickUp = Clip("pickUp"); fish.clickSound = Clip("click"); fish.warningSound = Clip("warning");
		GameObject jet = Make("jet", "Untagged", player.transform);
		jet.AddComponent<ParticleEmitter>();
		jet.AddComponent<delete>();
		// Two units ahead of the player on x; turning 90 degrees about y points its forward
		// (0,0,1) along +x.
		GameObject mount = Make("weapon", "Untagged", player.transform, 2);
		mount.transform.localRotation = Quaternion.Euler(0, 90, 0);
		PlayerAttack gun = mount.AddComponent<PlayerAttack>();
		gun.projectile = projectile; gun.torpedo = torpedo;
		MassWeapone mass = mount.AddComponent<MassWeapone>();
		mass.projectile = projectile; mass.torpedo = torpedo;
		HitFlash(player);

		GameObject rig = Make("cam_sys_lvl3.1");
		rig.AddComponent<cameraengine>();
		// The camera is a child of the rig, 30 units back on z.
		GameObject cam = Make("Main Camera", "MainCamera", rig.transform);
		cam.transform.localPosition = new Vector3(0, 0, -30);
		cam.AddComponent<Animation>();
		cam.AddComponent<CamTrigActiv>();

		GameObject music = Make("levelsound");
		music.AddComponent<AudioSource>();
		music.AddComponent<levelsound>().menuClip = Clip("levelClip");

		// A child of the camera rig, 40 units ahead on x, so it moves with the rig.
		GameObject spawnerGo = Make("spawner", "DinamikSpawn", rig.transform, 40);
		spawnerGo.AddComponent<Rigidbody>().useGravity = false;
		spawnerGo.AddComponent<Collider>();
		DinamikSpawn spawner = spawnerGo.AddComponent<DinamikSpawn>();
		EnemyMeleeAI shark = Melee("shark", "Enemy", explosion, hpbox, air);
		shark.shark = true;
		EnemyMeleeAI fishy = Melee("fish", "Fish", explosion, hpbox, air);
		fishy.fish = true;
		GameObject ranged = Body("ranged", "RangeEnemy", 1.5f);
		ranged.AddComponent<MeshRenderer>();
		RangeMeleeAI range = ranged.AddComponent<RangeMeleeAI>();
		range.explosion = explosion; range.ammobox = ammobox; range.hpbox = hpbox;
		HitFlash(ranged);
		// Mirrors the player's mount: 2 units behind on x, turned -90 degrees so it faces -x.
		GameObject enemyGun = Make("gun", "Untagged", ranged.transform, -2);
		enemyGun.transform.localRotation = Quaternion.Euler(0, -90, 0);
		EnemyWeapone weapone = enemyGun.AddComponent<EnemyWeapone>();
		weapone.projectile = projectile; weapone.torpedo = torpedo;
		// Each spawn list holds one prefab.
		spawner.SpawnEnemyPref = new[] { Host.Prefab(shark.gameObject) };
		spawner.SpawnFishPref = new[] { Host.Prefab(fishy.gameObject) };
		spawner.SpawnRangePref = new[] { Host.Prefab(ranged) };
		spawner.shurkNumState = 2; spawner.shurkTimeState = 3;
		spawner.fishNumState = 3; spawner.fishTimeState = 2;
		spawner.enemyNumState = 1; spawner.enemyTimeState = 6;

		// Pickups sit 20 units apart on x from 40 to 100; the level exit at 300 is widened to
		// radius 30.
		Pickup<addair>("air", 40);
		Pickup<addammo>("ammo", 60);
		Pickup<addhitpoint>("hitpoint", 80);
		Pickup<addmassammo>("massammo", 100);
		Pickup<NextLoadLevel>("NextLoadLevel", 300).GetComponent<Collider>().radius = 30;

		// Only the last level, 11, gets the boss, its end object and two walls at x 170.
		if (level == 11)
		{
			GameObject boss = Make("dunkleosteus", "boss", null, 150);
			boss.AddComponent<Collider>().radius = 5;
			boss.AddComponent<MeshRenderer>();
			dunkleoteousAI ai = boss.AddComponent<dunkleoteousAI>();
			ai.explosion = explosion; ai.LevelEnd = levelEnd; ai.hpbox = hpbox;
			GameObject end = Make("level_end");
			end.AddComponent<Animation>();
			end.AddComponent<dieBoss>();
			Make("wall_front", "Untagged", null, 170).AddComponent<deleteWall>();
			Make("wall_front_D", "Untagged", null, 170, -20).AddComponent<deleteWall>();
		}
	}
}
