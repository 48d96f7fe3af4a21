/*
 * Checks the player's vitals and movement as game time passes: hunger and oxygen drain, health
 * loss when either runs empty, death and respawn, the animation clip for each gait, and the mobile
 * joystick. Vitals are set directly on the player's Inventory and then left to change under wait
 * commands.
 */
using UnityEngine;
using Xunit;

public class VitalsTests
{
	[Fact]
	public void HungerFallsWithTimeAndEmptyHungerCostsHealth()
	{
		Play p = Play.NewGame();
		p.Do("wait 10");
		// Ten seconds take about one point of hunger; with hunger at zero, five seconds take about
		// one point of health.
		Assert.InRange(Play.Inv.Hunger, 98.9f, 99.1f);
		Assert.Equal(100f, Play.Inv.Heath);
		Play.Inv.Hunger = 0;
		p.Do("wait 5");
		Assert.InRange(Play.Inv.Heath, 98.9f, 99.1f);
		// With the pause menu open, ten seconds cost no health; after key I, five more seconds
		// cost one more point.
		p.Do("click 1237 42", "wait 10");
		Assert.InRange(Play.Inv.Heath, 98.9f, 99.1f);
		p.Do("key I", "wait 5");
		Assert.InRange(Play.Inv.Heath, 97.9f, 98.1f);
	}

	[Fact]
	public void WaterTakesOxygenAndNoOxygenTakesHealth()
	{
		Play p = Play.NewGame();
		p.Do("hold D 3");
		p.Do("wait 2");
		// Two seconds after the three second D hold, oxygen must read 93 to 95; near zero oxygen
		// then costs about ten health in two seconds, and walking back with A refills it.
		Assert.InRange(Play.Inv.Oxygen, 93f, 95f);
		Play.Inv.Oxygen = 0.01f;
		p.Do("wait 2");
		Assert.InRange(Play.Inv.Heath, 89f, 91f);
		p.Do("hold A 3", "wait 1");
		Assert.True(Play.Inv.Oxygen > 5);
	}

	[Fact]
	public void DeathPlaysItsClipThenRespawnsAtASpawnPointWithFullVitals()
	{
		Play p = Play.NewGame();
		p.Do("hold W+D 1");
		Play.Inv.Hunger = 0;
		Play.Inv.Heath = 0.1f;
		p.Do("wait 1");
		Assert.True(Play.Inv.death);
		Assert.Contains("Model [Untagged] (", p.Do("world"));
		Assert.True(GameObject.Find("Model").GetComponent<Animation>().IsPlaying("death"));
		p.Do("wait 2");
		Assert.False(Play.Inv.death);
		Assert.Equal(100f, Play.Inv.Heath);
		Assert.InRange(Play.Inv.Hunger, 99.9f, 100f);
		Vector3 at = GameObject.FindGameObjectWithTag("Player").transform.position;
		Assert.True(at == new Vector3(0f, 1f, 0f) || at == new Vector3(4f, 1f, 4f));
	}

	[Fact]
	public void WalkingRunningAndStandingChooseTheirClips()
	{
		Play p = Play.NewGame();
		Animation model = GameObject.Find("Model").GetComponent<Animation>();
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		p.Do("hold W 0.5");
		Assert.InRange(player.position.z, 2.4f, 2.6f);
		p.Do("hold A 0.5");
		p.Do("hold S+LeftShift 0.5");
		// Walking covered 2.5 units in 0.5 seconds; running back with S and shift covers 5 (from
		// 2.5 to -2.5) and turns the player to face 180 degrees.
		Assert.InRange(player.position.z, -2.6f, -2.4f);
		Assert.InRange(player.eulerAngles.y, 179f, 181f);
		p.Do("wait 0.5");
		Assert.True(model.IsPlaying("idle"));
		// Keys added to Input.holdKeys stay held across frames; clearing them at the end keeps
		// them from staying held after this test.
		Input.holdKeys.Add(KeyCode.D);
		p.Do("frames 3");
		Assert.True(model.IsPlaying("walk"));
		Input.holdKeys.Add(KeyCode.LeftShift);
		p.Do("frames 3");
		Assert.True(model.IsPlaying("run"));
		Input.holdKeys.Clear();
	}

	[Fact]
	public void OnMobileTheJoystickWalksAndRunsWhenPushedFully()
	{
		Play p = Play.NewGame("--mobile");
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		p.Do("drag 140 360 190 360 0.2", "wait 1");
		Assert.InRange(player.position.x, 4f, 6f);
		p.Do("release", "drag 140 360 140 260 0.2", "wait 1", "release");
		Assert.InRange(player.position.z, 9f, 11.5f);
	}
}
