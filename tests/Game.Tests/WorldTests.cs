/*
 * Tests gathering and crafting through the backpack: taking wood from a pile, crafting with its
 * wait and resource use, multi-count crafts, recipe list scrolling and group switches, and felling
 * a tree and mining a rock with crafted tools. Count totals an item type over all stacks, so
 * results don't depend on how items are split between slots. GatheringTests share WithTool, which
 * crafts a tool from given recipe clicks and puts it in hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	static int Count(string type)
	{
		return Play.Inv.Items.Where(i => i.Type == type).Sum(i => i.howmany);
	}

	[Fact]
	public void PickingUpFromAPileFillsTheBackpack()
	{
		Play p = Play.NewGame();
		p.Do("hold S 0.6", "hold A 0.6");
		p.Attack();
		p.Attack();
		Assert.Equal(2, Count("Wood"));
		p.Do("key I");
		// Slot 0's box spans x 408 to 536 and y 612 to 720; its centre, 472,666, is what
		// Play.Slot(0) returns.
		Assert.True(p.Shows("Box 408 612 128 108 [WoodImg]"));
		Assert.True(p.Shows("Label 408 612 128 43.2  2"));
	}

	[Fact]
	public void CraftingTakesItsTimeConsumesTheNeedsAndGivesTheTool()
	{
		Play p = Play.NewGame();
		Play.Inv.AddWood(3);
		Play.Inv.AddStone(3);
		p.Do("key I", "click 222 243");
		Assert.True(p.Shows("Need: Wood 2"));
		p.Click("Craft");
		// The axe craft takes 2 of the 3 wood and all 3 stone as soon as Craft is clicked, yet
		// Take only appears after the 5 second craft time.
		Assert.Equal(1, Count("Wood"));
		Assert.Equal(0, Count("Stone"));
		Assert.False(p.Shows("Take"));
		p.Do("wait 5");
		p.Click("Take");
		Assert.Equal("StoneAxe", Play.Inv.Items[1].Active);
		Assert.True(p.Shows("[StoneAxeImg]"));
	}

	[Fact]
	public void CraftingFromTwoStacksTakesOnlyWhatTheRecipeNeeds()
	{
		Play p = Play.NewGame();
		Play.Inv.AddStone(1);
		Play.Inv.AddWood(3);
		p.Do("key I", "click " + Play.Slot(0), "frames 1");
		p.Click("Drop");
		Play.Inv.AddWood(2);
		p.Do("click 108 54", "frames 1", "click 185 648", "frames 1", "click 222 567");
		p.Click("Craft");
		// Five wood were added in all; three remaining means only two were taken across the
		// stacks.
		Assert.Equal(3, Count("Wood"));
	}

	[Fact]
	public void CraftingWithoutEnoughResourcesDoesNothing()
	{
		Play p = Play.NewGame();
		Play.Inv.AddWood(3);
		p.Do("key I", "click 222 243");
		p.Click("Craft");
		Assert.False(Play.Inv.crafting);
		Assert.Equal(3, Count("Wood"));
	}

	[Fact]
	public void CraftingSeveralGivesThatManyAndTakesTheirNeeds()
	{
		Play p = Play.NewGame();
		Play.Inv.AddWood(20);
		p.Do("key I", "click 108 54", "frames 1", "click 222 351");
		p.Click("[RightImg]");
		p.Click("[RightImg]");
		// Two clicks on the right arrow raise the count to 3, and 12 wood means 4 per wall; 20
		// minus 12 leaves 8.
		Assert.True(p.Shows("Need: Wood 12"));
		p.Craft(5);
		Assert.Equal(3, Count("Wall"));
		Assert.Equal(8, Count("Wood"));
	}

	[Fact]
	public void TheRecipeListScrollsAndTheGroupsSwitch()
	{
		Play p = Play.NewGame();
		p.Do("key I", "click 108 54", "frames 1");
		Assert.True(p.Shows("Buildings"));
		p.Click("[DownImg]");
		Assert.True(p.Shows("Box 102 207 240 72 Wall #1"));
		p.Click("[UpImg]");
		Assert.True(p.Shows("Box 102 207 240 72 Basic Fire"));
		p.Do("click 338 54", "frames 1");
		Assert.True(p.Shows("AxeHeadImg"));
		Assert.DoesNotContain("Exception", p.Do("click 222 567", "frames 1"));
	}
}

public class GatheringTests
{
	/// <summary>Crafts a tool from the tools group (the steps pick its recipe) and holds it.</summary>
	static Play WithTool(params string[] steps)
	{
		// A fixed seed, ten wood and ten stone, a 10 second craft wait, then Slot(2), which is
		// "778 666" (51*14+64), to hold the result.
		Play p = Play.NewGame("--seed", "3");
		Play.Inv.AddWood(10);
		Play.Inv.AddStone(10);
		p.Do("key I");
		p.Do(steps);
		p.Craft(10);
		p.Do("key I", "click " + Play.Slot(2), "wait 1");
		return p;
	}

	[Fact]
	public void TheAxeOnATreeGivesWoodAndFellsIt()
	{
		Play p = WithTool("click 222 243");
		Assert.True(GameObject.Find("StoneAxeModel"));
		Tree tree = Play.Find<Tree>("Tree");
		int wood = Play.Inv.Items.Where(i => i.Type == "Wood").Sum(i => i.howmany);
		for (int i = 0; i < 12; i++)
			p.Do("click 640 200", "wait 1.2");
		Assert.True(tree.Log < 0);
		// Wood gained equals 5 minus the final Log, so a final Log of -2 means 7 more wood.
		Assert.Equal(wood + 5 - tree.Log, Play.Inv.Items.Where(i => i.Type == "Wood").Sum(i => i.howmany));
		p.Do("wait 3");
		Assert.True(tree.death);
		Assert.False(GameObject.Find("Crown"));
		Assert.Contains("Log(Clone) [CanGet]", p.Do("world"));
	}

	[Fact]
	public void ThePickOnARockGivesOreAndDepletesIt()
	{
		Play p = WithTool("click 185 648", "frames 1", "click 222 567");
		p.Turn(90);
		Stone rock = Play.Find<Stone>("Stone");
		// The loop ends early once the rock is destroyed, since a destroyed Unity object tests as
		// false.
		for (int i = 0; i < 25 && rock; i++)
			p.Do("click 900 200", "wait 1.2");
		Assert.Contains(Play.Inv.Items, i => i.Type == "Coal" || i.Type == "Iron");
		p.Do("wait 5");
		Assert.False(GameObject.Find("Stone"));
	}
}
