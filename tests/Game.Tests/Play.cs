using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game started through the host, played with the host's own commands.</summary>
public class Play
{
	public readonly Host Host;

	/// <summary>Starts the host; without --data, on a fresh data folder, as a first start.</summary>
	public Play(params string[] args)
	{
		Host = new Host(args.Contains("--data") ? args : args.Concat(new[] { "--data", Folder() }).ToArray(), TextWriter.Null);
	}

	public static string Folder()
	{
		return Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
	}

	public string Do(params string[] lines)
	{
		string printed = string.Empty;
		foreach (string line in lines)
			printed += Host.Do(line);
		return printed;
	}

	/// <summary>Clicks the centre of the first control on screen whose line contains the text.</summary>
	public string Click(string text)
	{
		GuiRecord r = GUI.records.First(c => c.ToString().Contains(text));
		return Do("click " + (int)(r.rect.x + r.rect.width / 2) + " " + (int)(r.rect.y + r.rect.height / 2), "frames 1");
	}

	public bool Shows(string text)
	{
		return GUI.records.Any(c => c.ToString().Contains(text));
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static Inventory Inv
	{
		get { return GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>(); }
	}

	/// <summary>The centre of backpack slot n (0 to 24; 0 to 4 are the hotbar), in GUI coordinates.</summary>
	public static string Slot(int n)
	{
		float[] rows = { 1f, 2.25f, 3.5f, 4.75f, 6f };
		return (1280 / 25 * (8 + 3 * (n % 5)) + 64) + " " + (int)(720 - 108 * rows[n / 5] + 54);
	}

	/// <summary>Crafts the recipe on screen, waits for it and takes it.</summary>
	public void Craft(int seconds)
	{
		Click("Craft");
		Do("wait " + seconds);
		Click("Take");
	}

	/// <summary>Presses the attack button once, then lets the swing end.</summary>
	public void Attack()
	{
		Do("click 1180 420", "wait 1.2");
	}

	/// <summary>Turns the camera by dragging a finger across the right half of the screen.</summary>
	public void Turn(int degrees)
	{
		int from = degrees > 0 ? 700 : 1200;
		Do("drag " + from + " 360 " + (from + degrees * 25 / 12) + " 360 0.5", "release");
	}

	/// <summary>Picks English and starts a new game.</summary>
	public static Play NewGame(params string[] args)
	{
		Play p = new Play(args);
		p.Click("English");
		p.Click("New Game");
		p.Do("frames 2");
		return p;
	}
}
