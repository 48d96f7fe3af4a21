/*
 * Drives the inventory through Play. Items go in with the Add methods, the backpack opens by key
 * or button, and slots are clicked at the coordinates Play.Slot gives. Each test starts from
 * Play.NewGame and checks Play.Inv or what GUI.records and Shows report was drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BackpackTests
{
	[Fact]
	public void TheBackpackButtonShowsAllSlotsAndAnItemsDetails()
	{
		Play p = Play.NewGame();
		Play.Inv.AddStone(4);
		p.Do("click 1237 666");
		// The 25 boxes 128 wide are the slots. The [DownImg] box has that width too, so it is
		// excluded from the count.
		Assert.Equal(25, GUI.records.Count(r => r.kind == "Box" && r.rect.width == 128 && r.text != "[DownImg]"));
		p.Do("click " + Play.Slot(0), "frames 1");
		Assert.True(p.Shows("Stone."));
		Assert.True(p.Shows("Normal Stone."));
	}

	[Fact]
	public void DropEmptiesTheSlotAndMoveSwapsTwoSlots()
	{
		Play p = Play.NewGame();
		Play.Inv.AddStone(4);
		Play.Inv.AddWood(2);
		p.Do("key I", "click " + Play.Slot(1), "frames 1");
		p.Click("Move");
		p.Do("click " + Play.Slot(0), "frames 1");
		Assert.Equal("Wood", Play.Inv.Items[0].Type);
		Assert.Equal("Stone", Play.Inv.Items[1].Type);
		p.Do("click " + Play.Slot(1), "frames 1");
		p.Click("Drop");
		Assert.False(Play.Inv.Items[1].loock);
		Assert.Equal(0, Play.Inv.Items.Where(i => i.Type == "Stone").Sum(i => i.howmany));
	}

	[Fact]
	public void EatingMeatFeedsAndTheLastPieceReturnsToTheRecipes()
	{
		Play p = Play.NewGame();
		Play.Inv.AddMeat(2);
		Play.Inv.Heath = 50;
		Play.Inv.Hunger = 20;
		p.Do("key I", "click " + Play.Slot(0), "frames 1");
		p.Click("Eat");
		// One meat takes Heath from 50 to about 80 and Hunger from 20 to 60. The Hunger range
		// allows up to half a point below 60.
		Assert.InRange(Play.Inv.Heath, 79.9f, 80.1f);
		Assert.InRange(Play.Inv.Hunger, 59.5f, 60f);
		p.Click("Eat");
		Assert.Equal("Craft", Play.Inv.inv2);
		Assert.False(p.Shows("Take"));
		Assert.True(p.Shows("[ToolsForm]"));
	}

	[Fact]
	public void StacksFillOneSlotAndANewKindTakesTheNextFreeOne()
	{
		Play p = Play.NewGame();
		Play.Inv.AddWood(2);
		Play.Inv.AddStone(1);
		Play.Inv.AddWood(3);
		Assert.Equal(5, Play.Inv.Items[0].howmany);
		Assert.Equal("Stone", Play.Inv.Items[1].Type);
	}

	[Fact]
	public void AFullBackpackTakesNoNewKind()
	{
		Play p = Play.NewGame();
		for (int i = 0; i < 25; i++)
		{
			Play.Inv.AddStone(1);
			// Renaming each new stone's slot makes the next AddStone open a fresh slot instead of
			// stacking. After 25 rounds every slot holds a different kind, so Iron finds none.
			Play.Inv.Items[i].Type = "Kind" + i;
		}
		Play.Inv.AddIron(3);
		Assert.DoesNotContain(Play.Inv.Items, i => i.Type == "Iron");
	}
}
