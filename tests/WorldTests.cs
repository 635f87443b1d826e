/*
 * Checks the level-world scripts: boss and tractor deaths finishing a level, a wall trigger
 * clearing enemies, a water area switching gravity and drag, the final score count-up and menu
 * return, waypoint movers, and a start pad. Body builds gravity-free rigidbodies with colliders,
 * and Area builds trigger colliders of a given radius. Mover builds a waypoint object with its two
 * path points inside Host.Build.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	static GameObject Body(string name, string tag, float x, float y = 0)
	{
		GameObject go = Scenes.Make(name, tag, null, x, y);
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject Area(string name, float radius)
	{
		GameObject go = Scenes.Make(name);
		Collider c = go.AddComponent<Collider>();
		c.isTrigger = true;
		c.radius = radius;
		return go;
	}

	[Fact]
	public void boss_death_completes_the_level_once()
	{
		Play.Level(11);
		// Destroying the boss object is the only change; the level-end animation, the stopped
		// camera and the removed walls must all follow from it.
		Object.Destroy(GameObject.Find("dunkleosteus"));
		Host.Run(0.2f);
		Assert.True(GameObject.Find("level_end").transform.animation.IsPlaying("lvl_comp"));
		Assert.Equal(0, Play.Find<cameraengine>("cam_sys_lvl3.1").speed);
		Assert.Null(GameObject.Find("wall_front"));
		Assert.Null(GameObject.Find("wall_front_D"));
	}

	[Fact]
	public void tractor_death_stops_the_camera_animation_and_opens_the_walls()
	{
		Host.Reset();
		GameObject tractor = Scenes.Make("boss_traktor");
		Animation cam = Scenes.Make("cam_sys_lvl4").AddComponent<Animation>();
		cam.Play("cam_move");
		Scenes.Make("wall_front").AddComponent<deleteWall>();
		Scenes.Make("wall_front_D").AddComponent<deleteWall>();
		GameObject end = Scenes.Make("end");
		end.AddComponent<Animation>();
		end.AddComponent<dieTractor>();
		Host.Run(0.2f);
		// While the tractor still exists the camera keeps animating, so the later stop is caused
		// by its destruction.
		Assert.True(cam.IsPlaying("cam_move"));
		Object.Destroy(tractor);
		Host.Run(0.2f);
		Assert.False(cam.IsPlaying("cam_move"));
		Assert.True(end.transform.animation.IsPlaying("lvl_comp"));
		Assert.Null(GameObject.Find("wall_front"));
		Assert.Null(GameObject.Find("wall_front_D"));
	}

	[Fact]
	public void wall_trigger_removes_enemies_and_delete_scripts_remove_their_object()
	{
		Host.Reset();
		Area("wall", 5).AddComponent<walltrigger>();
		// All three bodies lie within radius 5 of the wall area at the origin, as does the player.
		GameObject[] enemies = { Body("a", "Enemy", 1), Body("b", "RangeEnemy", -1), Body("c", "Fish", 0, 1) };
		GameObject player = Body("p", "Player", 0, -1);
		Host.Run(0.1f);
		// UnityEngine.Object converts to false once destroyed, so each enemy must be gone while
		// the player object survives.
		foreach (GameObject e in enemies) Assert.False(e);
		Assert.True(player);
		GameObject d = Scenes.Make("d");
		d.AddComponent<delete>().Delete();
		GameObject w = Scenes.Make("w");
		w.AddComponent<deleteWall>().DeleteMe();
		Host.Frame(Play.Step);
		Assert.False(d);
		Assert.False(w);
	}

	[Fact]
	public void water_area_turns_gravity_and_drag()
	{
		Host.Reset();
		Area("water", 10).AddComponent<underwater>();
		// Bodies start at x=30, outside the radius-10 water area, are moved in after one frame,
		// and later moved back out.
		GameObject player = Body("p", "Player", 30), fish = Body("f", "Fish", 30, 2), enemy = Body("e", "Enemy", 30, 4), junk = Body("j", "Junk", 30, 6);
		GameObject bubble = Body("air_bubble(Clone)", "Untagged", 30, 8);
		Host.Frame(Play.Step);
		foreach (GameObject go in new[] { player, fish, enemy, junk, bubble }) go.transform.position -= new Vector3(30, 0, 0);
		Host.Frame(Play.Step);
		// Inside the water, player, fish and enemy get gravity on and zero drag, junk gets drag
		// 0.1, and the bubble clone is destroyed.
		foreach (GameObject go in new[] { player, fish, enemy }) Assert.True(go.transform.rigidbody.useGravity && go.transform.rigidbody.drag == 0);
		Assert.Equal(0.1f, junk.transform.rigidbody.drag);
		Assert.False(bubble);
		foreach (GameObject go in new[] { player, fish, enemy, junk }) go.transform.position += new Vector3(30, 0, 0);
		Host.Frame(Play.Step);
		// After leaving the water the drags become 10, 5, 10 and 0.5 in that order, and gravity is
		// off for the three creatures.
		Assert.Equal(new[] { 10f, 5, 10, 0.5f }, new[] { player, fish, enemy, junk }.Select(g => g.transform.rigidbody.drag));
		Assert.False(player.transform.rigidbody.useGravity || fish.transform.rigidbody.useGravity || enemy.transform.rigidbody.useGravity);
	}

	[Fact]
	public void final_score_counts_up_then_returns_to_the_menu()
	{
		Play.Scene(1, ("Player Level", 12), ("Player ScoreAll", 5000));
		Host.Tap(100, 100);
		Play.Find<finalsc>("finalsc").TimerToLoadNextLvl = 2;
		Host.Frame(Play.Step);
		// The shown total reaches 2000 after one frame and the full 5000 two frames later.
		Assert.True(Play.Shows("text \"All Score:    2000\""));
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		Assert.True(Play.Shows("text \"All Score:    5000\""));
		// With a 2-second timer, level 12 is still loaded at this point, and the menu scene is
		// loaded once another 0.2 seconds pass.
		Host.Run(1.9f);
		Assert.Equal(12, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal("0_mainmenu", Application.loadedLevelName);
	}

	static waypoint Mover(float x, float y, Vector3 offset, bool boss)
	{
		waypoint w = null;
		Host.Build(() =>
		{
			GameObject go = Scenes.Make("mover", "Untagged", null, x, y);
			go.AddComponent<Rigidbody>().useGravity = false;
			w = go.AddComponent<waypoint>();
			w.boss = boss;
			// The first point is offset from the start and the second sits at twice the y offset.
			// With offset (5, 0) the path goes out to (5, 0) and back to (0, 0), a round trip of
			// 10 units.
			w.waypoints = new[] { Scenes.Make("wp", "Untagged", null, x + offset.x, y + offset.y).transform, Scenes.Make("wp2", "Untagged", null, x, y + 2 * offset.y).transform };
		});
		return w;
	}

	[Fact]
	public void waypoint_mover_follows_its_path_stops_and_times_out()
	{
		Host.Reset();
		waypoint w = Mover(0, 0, new Vector3(5, 0, 0), false);
		w.moveSpeed = 2;
		// At moveSpeed 2 the mover has finished the path by 7.5 seconds and disables itself, and
		// its object is destroyed within a further 0.6 seconds.
		Host.Run(7.5f);
		Assert.False(w.enabled);
		Assert.True(w);
		Host.Run(0.6f);
		Assert.False(w);

		waypoint keep = Mover(0, 0, new Vector3(5, 0, 0), false);
		// With loop and notDie set, the same path keeps the mover enabled and alive after 9
		// seconds.
		keep.loop = true;
		keep.notDie = true;
		keep.moveSpeed = 2;
		Host.Run(9);
		Assert.True(keep && keep.enabled);
	}

	[Fact]
	public void boss_waypoint_waits_for_the_camera_then_moves_at_ten_times_its_speed()
	{
		Host.Reset();
		Scenes.Make("Main Camera", "MainCamera");
		Scenes.Make("Mplayer", "Player", null, 0, -200);
		// The movers sit 40 and 20 units to either side of the origin. With range 10 neither
		// moves, and with range 100 both move mostly upward at about 5.
		waypoint near = Mover(40, 0, new Vector3(0, 20, 0), true), far = Mover(-20, 0, new Vector3(0, 100, 0), true);
		near.range = far.range = 10;
		near.notDie = far.notDie = true;
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, near.rigidbody.velocity + far.rigidbody.velocity);
		near.range = far.range = 100;
		Host.Run(1);
		foreach (waypoint w in new[] { near, far })
		{
			Assert.InRange(w.rigidbody.velocity.magnitude, 4.5f, 5.5f);
			Assert.True(w.rigidbody.velocity.y > 4.5f);
		}
	}

	[Fact]
	public void start_pad_speeds_up_its_follower_once()
	{
		Host.Reset();
		SeekSteer follower = Scenes.Make("follower").AddComponent<SeekSteer>();
		GameObject pad = Scenes.Make("pad", "Untagged", null, 3);
		pad.AddComponent<Collider>();
		pad.AddComponent<startfollow>().target = follower.transform;
		// The player body moves in +x at 10 toward the pad at x=3. Within 0.5 seconds the
		// follower's speed becomes 0.02 and the pad is destroyed.
		Body("p", "Player", 0).transform.rigidbody.velocity = new Vector3(10, 0, 0);
		Host.Run(0.5f);
		Assert.Equal(0.02f, follower.speed);
		Assert.False(pad);
	}
}
