/*
 * Checks on level 3, hard, that the four pickups in the scene reach the player within 11 seconds
 * and remove themselves after raising torpedoes, mass-gun ammo, health and air.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
	[Fact]
	public void pickups_reach_the_player_and_remove_themselves()
	{
		Astrofish fish = Play.Level(3, hard: 1);
		Play.Set(fish, "Air", 10f);
		Play.Set(fish, "curHealth", 50f);
		Host.Run(11);
		Assert.Equal(5, fish.Rocket);
		Assert.Equal(20, fish.massGunAmmo);
		Assert.InRange(Play.Get<float>(fish, "curHealth"), 69.9f, 70.1f);
		Assert.InRange(Play.Get<float>(fish, "Air"), 23f, 35f);
		Assert.Null(GameObject.Find("air"));
		Assert.Null(GameObject.Find("ammo"));
		Assert.Null(GameObject.Find("hitpoint"));
		Assert.Null(GameObject.Find("massammo"));
	}
}
