/*
 * Drives the visual-effect scripts on the test host: camera fades, the explosion camera shake,
 * animated projector and mesh textures with UV scrolling, per-material mesh merging, weapon
 * firing, the hit flash and the item-mall layout. Each case starts from Host.Reset or Play.Level
 * and builds only the objects it needs with Scenes.Make. It then advances time with Host.Frame or
 * Host.Run. Results are judged by component state, by private fields read through reflection, and
 * by the on-screen text lines that Play.Shows searches.
 */
using UnityEngine;
using Xunit;

public class EffectsTests
{
	/// <summary>
	/// Reads the fade strength as the alpha of the first pixel of the script's private
	/// m_FadeTexture.
	/// </summary>
	static float Alpha(FadeCamera fade) { return Play.Get<Texture2D>(fade, "m_FadeTexture").GetPixel(0, 0).a; }

	[Fact]
	public void fade_to_a_colour_at_once_or_over_time_and_back_down()
	{
		Host.Reset();
		FadeCamera fade = Scenes.Make("cam").AddComponent<FadeCamera>();
		// A 2-second fade to opaque black is expected to be about halfway (alpha 0.45 to 0.55)
		// after 1 second and complete at 1 after 2.1 seconds. Meanwhile it is drawn as a GUI.Label
		// over the given rectangle.
		fade.StartFade(new Color(0, 0, 0, 1), 2);
		Host.Run(1);
		Assert.InRange(Alpha(fade), 0.45f, 0.55f);
		Assert.True(Play.Shows("GUI.Label  (x:-10.00, y:-10.00, width:1290.00, height:810.00)"));
		Host.Run(1.1f);
		Assert.Equal(1, Alpha(fade));
		// A duration of 0 applies the colour, including its 0.5 alpha, at once, without a frame
		// being run.
		fade.StartFade(new Color(1, 0, 0, 0.5f), 0);
		Assert.Equal(new Color(1, 0, 0, 0.5f), Play.Get<Texture2D>(fade, "m_FadeTexture").GetPixel(0, 0));

		// ReversFade is expected to lower alpha over its 5 seconds, into 0.3 to 0.4 after 1 second
		// and 0.05 to 0.1 after 3 seconds.
		fade.ReversFade(new Color(0, 0, 0, 1), 5);
		Host.Run(1);
		Assert.InRange(Alpha(fade), 0.3f, 0.4f);
		Host.Run(2);
		Assert.InRange(Alpha(fade), 0.05f, 0.1f);
	}

	[Fact]
	public void shake_plays_on_the_main_camera_when_an_explosion_spawns()
	{
		Play.Level();
		Animation cam = GameObject.FindGameObjectWithTag("MainCamera").transform.animation;
		Assert.False(cam.IsPlaying("cam_BoomShake"));
		// Adding shake_onexpl to a new object starts the shake, and one frame is enough for the
		// MainCamera's Animation to be playing cam_BoomShake.
		Scenes.Make("blast").AddComponent<shake_onexpl>();
		Host.Frame(Play.Step);
		Assert.True(cam.IsPlaying("cam_BoomShake"));
	}

	/// <summary>
	/// Three 1×1 textures named f0 to f2, so the frame on show can be told by its name.
	/// </summary>
	static Texture2D[] Frames() { return new[] { new Texture2D(1, 1) { name = "f0" }, new Texture2D(1, 1) { name = "f1" }, new Texture2D(1, 1) { name = "f2" } }; }

	[Fact]
	public void animated_textures_step_at_fps_and_uvs_scroll()
	{
		Host.Reset();
		GameObject p = Scenes.Make("projector");
		Projector projector = p.AddComponent<Projector>();
		projector.material = new Material();
		AnimatedProjector ap = p.AddComponent<AnimatedProjector>();
		ap.frames = Frames();
		ap.fps = 10;
		GameObject m = Scenes.Make("mesh");
		MeshRenderer r = m.AddComponent<MeshRenderer>();
		r.sharedMaterial = new Material();
		MeshRenderer sharing = Scenes.Make("sharing").AddComponent<MeshRenderer>();
		sharing.sharedMaterial = r.sharedMaterial;
		AnimatedTexture at = m.AddComponent<AnimatedTexture>();
		at.frames = Frames();
		at.fps = 10;
		AnimatedUVs uvs = m.AddComponent<AnimatedUVs>();
		uvs.uvAnimationRate = new Vector2(1, 0.5f);
		// At fps 10 each frame lasts 0.1 s. After 0.05 s both scripts show f0, and after 0.15 s
		// the projector's _ShadowTex is f1. After 0.35 s the mesh's frame index is 3, which wraps
		// over the three frames back to f0.
		Host.Frame(0.05f);
		Assert.Equal("f0", projector.material.GetTexture("_ShadowTex").name);
		Assert.Equal("f0", r.sharedMaterial.GetTexture("_MainTex").name);
		Host.Run(0.1f, 0.05f);
		Assert.Equal("f1", projector.material.GetTexture("_ShadowTex").name);
		Host.Run(0.2f, 0.05f);
		Assert.Equal("f0", r.sharedMaterial.GetTexture("_MainTex").name);
		// The offset is rate times elapsed time: (1, 0.5) × 0.35 s = (0.35, 0.175), compared to
		// three decimals.
		Vector2 offset = r.sharedMaterial.GetTextureOffset("_MainTex");
		Assert.Equal(0.35f, offset.x, 3);
		Assert.Equal(0.175f, offset.y, 3);
		// The renderer given the same starting material must still read a zero offset, so the
		// scroll is expected not to reach it.
		Assert.Equal(Vector2.zero, sharing.material.GetTextureOffset("_MainTex"));
	}

	/// <summary>
	/// Builds a child at local x under parent, with a one-triangle mesh of three vertices (origin,
	/// up, right) and the given material.
	/// </summary>
	static GameObject Child(Transform parent, float x, Material material)
	{
		GameObject go = Scenes.Make("child", "Untagged", parent, x);
		var mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.right } };
		mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		go.AddComponent<MeshRenderer>().sharedMaterial = material;
		return go;
	}

	[Fact]
	public void children_meshes_merge_per_material()
	{
		Host.Reset();
		var rock = new Material();
		GameObject one = Scenes.Make("one", "Untagged", null, 100);
		GameObject a = Child(one.transform, 1, rock), b = Child(one.transform, 5, rock);
		one.AddComponent<CombineChildren>();
		// Merging happens within one frame, and two three-vertex children give six vertices.
		// Vertex 4 is the second child's up vertex (3 + 1), at (5,1,0). That comes from the
		// child's x of 5 alone, without the parent's 100, so vertices are expected in the parent's
		// local space. The second triangle's indices are shifted by 3.
		Host.Frame(Play.Step);
		Mesh merged = one.GetComponent<MeshFilter>().mesh;
		Assert.Equal(6, merged.vertices.Length);
		Assert.Equal(new Vector3(5, 1, 0), merged.vertices[4]);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, merged.GetTriangles(0));
		Assert.Same(rock, one.GetComponent<MeshRenderer>().sharedMaterial);
		// Both source renderers must end up disabled, so only the merged renderer draws their
		// triangles.
		Assert.False(a.GetComponent<MeshRenderer>().enabled || b.GetComponent<MeshRenderer>().enabled);

		GameObject two = Scenes.Make("two");
		Child(two.transform, 1, rock);
		Child(two.transform, 2, new Material());
		two.AddComponent<CombineChildren>();
		Host.Frame(Play.Step);
		// With two different materials the parent gets no MeshFilter of its own. Instead, two
		// child objects named Combined mesh are expected, one per material.
		Assert.Equal(2, System.Array.FindAll(two.GetComponent<Transform>().GetComponentsInChildren(typeof(MeshFilter)), c => c.name == "Combined mesh").Length);
		Assert.Null(two.GetComponent<MeshFilter>());
	}

	[Fact]
	public void weapons_fire_along_their_local_z()
	{
		Play.Level();
		Transform mount = GameObject.Find("weapon").transform;
		// Both attack messages are broadcast to the weapon mount. The shot is expected to move at
		// 100 and the torpedo at 50 units per second along +x, and the shot starts at the mount's
		// position.
		mount.BroadcastMessage("AttackMassGun");
		mount.BroadcastMessage("AttackRocket");
		Rigidbody shot = GameObject.Find("projectile(Clone)").transform.rigidbody;
		Rigidbody torpedo = GameObject.Find("torpedo(Clone)").transform.rigidbody;
		Assert.Equal(new Vector3(100, 0, 0), shot.velocity);
		Assert.Equal(new Vector3(50, 0, 0), torpedo.velocity);
		Assert.Equal(mount.position, shot.transform.position);

		GameObject cinema = Scenes.Make("cinema");
		cinemaWeaponeControll control = cinema.AddComponent<cinemaWeaponeControll>();
		GameObject launcher = Scenes.Make("launcher", "Untagged", cinema.transform);
		launcher.AddComponent<cinemaWeapone>().torpedo = mount.GetComponent<PlayerAttack>().torpedo;
		// The live torpedo(Clone) count is 1 after half a second, and 4 or 5 once FIRE has been
		// set for another second.
		Host.Run(0.5f);
		Assert.Equal(1, Play.Count("torpedo(Clone)"));
		control.FIRE = true;
		Host.Run(1);
		Assert.InRange(Play.Count("torpedo(Clone)"), 4, 5);
	}

	[Fact]
	public void hit_flash_shows_for_a_tenth_of_a_second()
	{
		Play.Level();
		MeshRenderer flash = Play.Find<MeshRenderer>("dmg");
		// The damageUp broadcast turns the dmg renderer on at once, and it must be off again by
		// 0.15 s.
		Play.Player.transform.BroadcastMessage("damageUp");
		Assert.True(flash.enabled);
		Host.Run(0.15f);
		Assert.False(flash.enabled);
	}

	[Fact]
	public void item_mall_lays_out_its_screen()
	{
		Host.Reset();
		Scenes.Make("UI").AddComponent<UIToolkit>();
		Scenes.Make("mall").AddComponent<itemmall>();
		// After one frame the mall's background and buttons are expected at these top-left
		// positions. The three item buttons sit 44 apart in x on one row, and leave and resume
		// share a lower row.
		Host.Frame(Play.Step);
		Assert.True(Play.Shows("sprite mall_bg.png (x:271.00, y:161.00"));
		Assert.True(Play.Shows("button mall_armor.png (x:359.00, y:296.00"));
		Assert.True(Play.Shows("button mall_torpedo.png (x:403.00, y:296.00"));
		Assert.True(Play.Shows("button mall_speed.png (x:447.00, y:296.00"));
		Assert.True(Play.Shows("button pause_leave.png (x:400.00, y:570.00"));
		Assert.True(Play.Shows("button pause_resume.png (x:489.00, y:570.00"));
	}
}
