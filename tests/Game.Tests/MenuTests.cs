/*
 * Exercises the start menu with new Play instances: the language screen, the character preview,
 * settings kept in a data folder, and the Multiplayer and Exit buttons.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartOpensOnTheLanguagesAndEachLanguageLabelsTheMenu()
	{
		Play p = new Play();
		Assert.True(p.Shows("Button 546 72 182 72 Russian"));
		p.Click("Deutsch");
		Assert.True(p.Shows("Neues Spiel"));
		p.Click("Optionen");
		// Optionen is the German label, so the menu is already translated before Italian is
		// picked.
		p.Click("Italian");
		Assert.True(p.Shows("Carica partita"));
	}

	[Fact]
	public void HairAndHeadButtonsSwitchThePreview()
	{
		Play p = new Play();
		p.Click("HairButton");
		p.Click("HeadButton");
		p.Do("frames 1");
		Assert.False(GameObject.Find("Hair1"));
		Assert.True(GameObject.Find("Hair2"));
		Assert.True(GameObject.Find("Head2"));
		p.Click("HairButton");
		p.Do("frames 1");
		Assert.True(GameObject.Find("Hair1"));
	}

	[Fact]
	public void TheLanguageAndLooksLastToTheNextStart()
	{
		string dir = Play.Folder();
		Play p = new Play("--data", dir);
		p.Click("Deutsch");
		p.Click("Optionen");
		p.Click("HairButton");
		// A second Play over the same folder shows German and Hair2 without any clicks, so both
		// choices were saved there.
		p = new Play("--data", dir);
		Assert.True(p.Shows("Neues Spiel"));
		p.Do("frames 1");
		Assert.True(GameObject.Find("Hair2"));
	}

	[Fact]
	public void WithNoLanguageChosenTheRecipesKeepTheirNames()
	{
		Play p = new Play();
		// These clicks reach the backpack without a language chosen, and the recipe then shows its
		// raw name StoneAxe.
		p.Do("click 1188 108", "frames 1", "click 640 108", "frames 2", "key I");
		Assert.Contains(GUI.records, r => r.text == "StoneAxe");
	}

	[Fact]
	public void NewGameLoadsTheWorldWithItsHud()
	{
		Play p = Play.NewGame();
		Assert.Equal("The World", Application.loadedLevelName);
		Assert.True(p.Shows("[BackPack]"));
		Assert.True(p.Shows("[Pause]"));
	}

	[Fact]
	public void MultiplayerOpensTheLobbyAndCloseReturnsToTheMenu()
	{
		Play p = new Play();
		p.Click("English");
		p.Click("Multiplayer");
		p.Do("frames 1");
		// Takes the first Menu found; its menu field names the open page.
		Assert.Equal("Multiplayer", Object.FindObjectsOfType(typeof(Menu))[0] is Menu m ? m.menu : null);
		Assert.True(GameObject.FindGameObjectWithTag("MP"));
		Assert.True(p.Shows("Start Server"));
		p.Click("Close");
		p.Do("frames 1");
		Assert.False(GameObject.FindGameObjectWithTag("MP"));
		Assert.True(p.Shows("New Game"));
	}

	[Fact]
	public void ExitEndsTheHost()
	{
		Play p = new Play();
		p.Click("English");
		p.Click("Exit");
		Assert.True(Engine.quit);
	}
}
