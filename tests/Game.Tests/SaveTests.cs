/*
 * Drives whole play sessions through Play: saving and loading, the pause menu, language choice,
 * and scene behaviour such as sounds, the radar arrow and camera control. Each test starts its own
 * game, sends click, key and wait commands to the host, then reads engine state directly through
 * GameObject, GUI records and the player's Inventory. A click at 1237,42 followed by one frame
 * opens the pause menu, whose buttons the later Click calls find by their text. Tests that save
 * pass their own data folder, so the save file and the later load share it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void SaveThenLoadGivesBackPlayerStatsInventoryAndStructures()
	{
		string dir = Play.Folder();
		// The explicit data folder lets the assertion below look for Save.KS under it; after the
		// right click, exactly one Wall1 is expected to survive the save and load.
		Play p = BuildingTests.WithBuilding(new[] { "--data", dir }, "click 222 315");
		p.Do("rclick 640 360", "frames 1");
		Play.Inv.AddIron(2);
		p.Do("hold D 0.4", "wait 1");
		Play.Inv.Hunger = 50;
		p.Do("click 1237 42", "frames 1");
		p.Click("Save Game");
		Assert.True(File.Exists(Path.Combine(dir, "Data", "Save", "Save.KS")));
		// Everything after the save (walking forward and five extra wood) must be undone by the
		// load; the assertions expect the saved state: x near 2 and a 90 degree heading from
		// holding D, hunger 50 and two iron.
		p.Click("Resume");
		p.Do("hold W 0.4");
		Play.Inv.AddWood(5);
		p.Do("click 1237 42", "frames 1");
		p.Click("Load game");
		p.Do("frames 2");
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Assert.InRange(player.position.x, 1.9f, 2.1f);
		Assert.InRange(player.position.z, -0.1f, 0.1f);
		Assert.InRange(player.eulerAngles.y, 89f, 91f);
		Assert.InRange(Play.Inv.Hunger, 49.9f, 50f);
		Item wall = Play.Inv.Items.First(i => i.Active == "Wall");
		Assert.Equal(1, wall.howmany);
		Assert.Equal("WallImg", wall.Text.name);
		Assert.Equal(2, Play.Inv.Items.First(i => i.Active == "Iron").howmany);
		Assert.Single(GameObject.FindGameObjectsWithTag("Wall1"));
	}

	[Fact]
	public void ALoadedTrapKeepsItsIconAndOnlyPlacedTrapsAreSaved()
	{
		string dir = Play.Folder();
		Play p = Play.NewGame("--data", dir);
		Play.Inv.AddWood(2);
		Play.Inv.AddIron(2);
		p.Do("key I", "click 108 54", "frames 1", "click 222 567");
		p.Craft(5);
		p.Do("key I", "click 1237 42", "frames 1");
		p.Click("Save Game");
		p.Click("Load game");
		// Play.Slot(0) gives "472 666": 1280/25 is 51 in integer division, so x is 51*8+64 and y
		// is 720-108+54; selecting the loaded trap there must bring up its preview.
		p.Do("frames 2", "click " + Play.Slot(0), "wait 1");
		Assert.Equal("TrapImg", Play.Inv.Items[0].Text.name);
		Assert.True(GameObject.Find("TrapPreview"));
		// The right click places the held trap; after a second save and load exactly one Trap1
		// exists, so the preview is not stored as a placed trap.
		p.Do("rclick 640 360", "frames 1", "click 1237 42", "frames 1");
		p.Click("Save Game");
		p.Click("Load game");
		p.Do("frames 2");
		Assert.Single(GameObject.FindGameObjectsWithTag("Trap1"));
	}
}

public class PauseTests
{
	[Fact]
	public void LoadGameInTheMainMenuRestoresTheSave()
	{
		string dir = Play.Folder();
		Play p = Play.NewGame("--data", dir);
		p.Do("hold D 0.4");
		p.Do("click 1237 42", "frames 1");
		p.Click("Save Game");
		p.Click("Menu");
		p.Click("Load game");
		p.Do("frames 2");
		Assert.Equal("The World", Application.loadedLevelName);
		Assert.InRange(GameObject.FindGameObjectWithTag("Player").transform.position.x, 1.9f, 2.1f);
	}

	[Fact]
	public void LoadGameWithNoSaveStillEmptiesTheSlotOfTheLastMeatEaten()
	{
		// Without --data, Play makes a fresh folder, so no save exists when Load game is clicked.
		Play p = new Play();
		p.Click("English");
		p.Click("Load game");
		p.Do("frames 2");
		Play.Inv.AddMeat(1);
		p.Do("key I", "click " + Play.Slot(0), "frames 1");
		p.Click("Eat");
		p.Do("frames 1");
		Assert.False(Play.Inv.Items[0].loock);
	}

	[Fact]
	public void ThePauseMenuResumesOpensOptionsAndGoesToTheMainMenu()
	{
		Play p = Play.NewGame();
		p.Do("click 1237 42", "frames 1");
		Assert.True(p.Shows("Resume"));
		p.Click("Options");
		Assert.True(p.Shows("Close"));
		p.Click("Close");
		p.Do("click 1237 42", "frames 1");
		p.Click("Resume");
		Assert.Equal("Game", Play.Inv.Menu);
		p.Do("click 1237 42", "frames 1");
		p.Click("Menu");
		p.Do("frames 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(p.Shows("New Game"));
	}

	[Fact]
	public void CloseInThePauseOptionsOverTheBackpackBackAreaLetsTheGameRunAgain()
	{
		Play p = Play.NewGame();
		p.Do("click 1237 42", "frames 1");
		p.Click("Options");
		// The options Close is clicked by position; afterwards the menu must be back to Game and a
		// 0.4 second W hold must still move the player to z near 2.
		p.Do("click 1183 108", "frames 1", "wait 1", "hold W 0.4");
		Assert.Equal("Game", Play.Inv.Menu);
		Assert.InRange(Play.Inv.transform.position.z, 1.9f, 2.1f);
	}

	[Fact]
	public void ExitInThePauseMenuEndsTheGame()
	{
		Play p = Play.NewGame();
		p.Do("click 1237 42", "frames 1");
		p.Click("Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EveryTextFollowsTheChosenLanguage()
	{
		Play p = new Play();
		// Click matches text anywhere in a GUI record, so the Russian labels are found the same
		// way as the English ones.
		p.Click("Russian");
		p.Click("Новая игра");
		p.Do("frames 2", "click 1237 42", "frames 1");
		Assert.True(p.Shows("Продолжить"));
		p.Click("Продолжить");
		p.Do("key I", "click 222 243");
		Assert.True(p.Shows("Создать"));
		Assert.True(p.Shows("Каменный топор"));
	}
}

public class SceneTests
{
	[Fact]
	public void ForestMusicMonsterSoundAndTheRadarArrow()
	{
		Play p = Play.NewGame();
		p.Do("wait 2");
		string world = p.Do("world");
		// The world command prints each object as name, tag, position and the clip it is playing.
		Assert.Contains("Music [Untagged] (0.0, 1.0, 0.0) playing:ForestMusic", world);
		Assert.Contains("EnemySound [Untagged] (0.0, 1.0, 0.0) playing:MonsterSound", world);
		GuiRecord arrow = GUI.records.Single(r => r.text == "[Arrow]");
		// The radar arrow must sit near the horizontal centre of the 1280 wide screen, in its
		// upper half.
		Assert.InRange(arrow.rect.x, 600f, 680f);
		Assert.InRange(arrow.rect.y, 0f, 360f);
	}

	[Fact]
	public void TheMonsterSoundStopsWhenItsMonsterIsFarOffOrDead()
	{
		Play p = Play.NewGame();
		Transform monster = GameObject.Find("Monster").transform;
		// At z -50 the monster's sound stops within 2.1 seconds; moved back to -14 it plays again;
		// zero mhp removes the monster within 4 seconds and silences it.
		monster.position = new Vector3(0f, 1f, -50f);
		p.Do("wait 2.1");
		Assert.False(Play.Find<AudioSource>("EnemySound").isPlaying);
		monster.position = new Vector3(0f, 1f, -14f);
		p.Do("wait 2");
		Assert.True(Play.Find<AudioSource>("EnemySound").isPlaying);
		monster.GetComponent<AI>().mhp = 0;
		p.Do("wait 4");
		Assert.False(GameObject.Find("Monster"));
		Assert.False(Play.Find<AudioSource>("EnemySound").isPlaying);
	}

	[Fact]
	public void TheCameraOrbitsWithADragAndZoomsWithTheWheelAndAPinch()
	{
		Play p = Play.NewGame();
		MouseOrbit orbit = Play.Find<MouseOrbit>("Main Camera");
		// Turn(90) drags from 700 to 887 (90*25/12 rounds down to 187), which must swing the orbit
		// by about 90 degrees.
		p.Turn(90);
		Assert.InRange(orbit.x, 85f, 95f);
		p.Do("scroll -1", "frames 1");
		Assert.Equal(10f, orbit.distance);
		p.Do("touch 900 360", "drag 1000 360 1200 360 0.5");
		// The second finger moves away from the one held at 900, widening the pinch; distance is
		// read before release.
		float pinched = orbit.distance;
		p.Do("release");
		Assert.True(pinched > 10f);
	}
}
