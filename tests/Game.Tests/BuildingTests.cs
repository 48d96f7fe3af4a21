/*
 * Checks building placement, the trap and monster combat by scripted input to Play. WithBuilding
 * is the shared setup: it leaves a crafted building held from slot 1. The tests then aim,
 * right-click, touch or wait, and read the result from the "world" listing and Play.Inv.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildingTests
{
	/// <summary>Crafts two of a building (the steps pick it in the buildings group) and holds them.</summary>
	public static Play WithBuilding(string[] args, params string[] steps)
	{
		Play p = Play.NewGame(args);
		Play.Inv.AddWood(20);
		p.Do("key I", "click 108 54", "frames 1");
		p.Do(steps);
		p.Click("[RightImg]");
		p.Craft(5);
		p.Do("key I", "click " + Play.Slot(1), "wait 1");
		return p;
	}

	[Fact]
	public void APlacedBuildingCostsOneFromTheStack()
	{
		Play p = WithBuilding(new string[0], "click 185 648", "frames 1", "click 222 567");
		Assert.Equal("Stool", Play.Inv.curItem.Active);
		Assert.True(GameObject.Find("StoolPreview"));
		p.Do("rclick 640 360", "frames 1");
		Assert.Contains("Stool(Clone) [Stool] (0.0, 0.3, 2.0)", p.Do("world"));
		Assert.Equal(1, Play.Inv.Items[1].howmany);
	}

	[Fact]
	public void ThePreviewTurnsRedOutOfReachAndNothingIsPlacedThere()
	{
		Play p = WithBuilding(new string[0], "click 185 648", "frames 1", "click 222 567");
		p.Turn(-90);
		// Turning and dragging the view upward aims beyond reach, so the preview turns Red and the
		// stack stays at 2.
		p.Do("drag 900 400 900 200 0.5", "release", "frames 1");
		Assert.True(GameObject.Find("StoolPreviewRed"));
		Assert.False(GameObject.Find("StoolPreview"));
		p.Do("rclick 640 360", "frames 1");
		Assert.DoesNotContain("Stool(Clone)", p.Do("world"));
		Assert.Equal(2, Play.Inv.Items[1].howmany);
	}

	[Fact]
	public void OnMobileTheAttackButtonPlacesTheBuilding()
	{
		Play p = WithBuilding(new[] { "--mobile" }, "click 222 315");
		Assert.True(GameObject.Find("WallPreview"));
		p.Do("touch 1180 420", "release");
		Assert.Contains("Wall1(Clone) [Wall1]", p.Do("world"));
	}

	[Fact]
	public void ATrapKillsAMonsterInItForMeatAndHurtsThePlayer()
	{
		Play p = Play.NewGame();
		// Placed on the trap, which the world line shows at (-8, 0.5, 8). After 3 seconds the
		// monster is gone and its meat is in the backpack.
		GameObject.Find("Monster").transform.position = new Vector3(-8f, 1f, 8f);
		p.Do("wait 3");
		Assert.False(GameObject.Find("Monster"));
		Assert.Contains(Play.Inv.Items, i => i.Type == "Meat" && i.howmany > 0);
		// The D tests move 5 units a second. At that speed, 1.6 s of A and then W take the player
		// from the origin to about (-8, 8), into the trap. The next second must cost 29 to 31
		// Heath.
		p.Do("hold A 1.6", "hold W 1.6");
		float health = Play.Inv.Heath;
		p.Do("wait 1");
		Assert.InRange(Play.Inv.Heath, health - 31f, health - 29f);
		Assert.Contains("Trap1 [Untagged] (-8.0, 0.5, 8.0) anim:C4D Animation Take", p.Do("world"));
	}
}

public class CombatTests
{
	[Fact]
	public void TheMonsterChasesAndBitesAndKicksKillItForMeat()
	{
		Play p = Play.NewGame("--seed", "5");
		p.Turn(180);
		p.Do("hold W 1.5", "wait 2");
		Assert.True(Play.Inv.Heath < 100f);
		AI ai = Play.Find<AI>("Monster");
		// Kicks up to 10 times, 1.2 s apart, and stops once mhp reaches 0 or below.
		for (int i = 0; i < 10 && ai.mhp > 0; i++)
			p.Do("click 640 300", "wait 1.2");
		Assert.True(ai.mhp <= 0);
		p.Do("wait 2");
		Assert.False(GameObject.Find("Monster"));
		Assert.Contains(Play.Inv.Items, i => i.Type == "Meat" && i.howmany > 0);
	}

	[Fact]
	public void TheMonsterChasesWithinTenUnitsAndBitesWithinThree()
	{
		Play p = Play.NewGame();
		Transform monster = GameObject.Find("Monster").transform;
		monster.position = new Vector3(0f, 1f, -8f);
		p.Do("frames 10");
		// From 8 units away the monster chases, so 10 frames move it toward z 0. From 4 units it
		// cannot bite within 5 frames, so Heath stays 100, but it bites within the next second.
		Assert.True(monster.position.z > -7.9f);
		monster.position = new Vector3(0f, 1f, -4f);
		p.Do("frames 5");
		Assert.Equal(100f, Play.Inv.Heath);
		p.Do("wait 1");
		Assert.True(Play.Inv.Heath < 100f);
	}

	[Fact]
	public void TheIronHammerShowsItsModelInTheHand()
	{
		Play p = Play.NewGame();
		Play.Inv.AddWood(2);
		Play.Inv.AddIron(3);
		Play.Inv.AddCoal(1);
		p.Do("key I", "click 261 54", "frames 1", "click 222 243");
		p.Craft(5);
		p.Do("click 32 54", "frames 1", "click 222 567");
		p.Craft(10);
		Assert.Equal("IronHummer", Play.Inv.Items.First(i => i.Type == "IronHummer").Active);
		int slot = System.Array.FindIndex(Play.Inv.Items, i => i.Type == "IronHummer");
		p.Do("key I", "click " + Play.Slot(slot), "wait 1");
		Assert.True(GameObject.Find("IronHammerModel"));
		Assert.False(GameObject.Find("StoneAxeModel"));
	}
}
