// The host: does Unity's part for the game. It registers the levels, loads "Menu", then runs the
// frame loop on the commands read from standard input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Printed for an unknown command and for any command whose words fail to parse.
	/// </summary>
	const string Usage = "commands: wait SECONDS | frames N | click X Y | rclick X Y | key NAME | hold NAME[+NAME] SECONDS | touch X Y | drag X1 Y1 X2 Y2 SECONDS | release | scroll D | type TEXT | screen | world | quit";
	readonly TextWriter output;
	/// <summary>
	/// Each touch or drag gets the next finger id, starting at 0; release starts the numbering
	/// over.
	/// </summary>
	int nextFinger;

	/// <summary>Starts a game as "dotnet run --project host" does, with the same options.</summary>
	public Host(string[] args, TextWriter output)
	{
		this.output = output;
		// Under the invariant culture, "0.5" parses the same way everywhere, and printed positions
		// use dots.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Levels.mobile = false;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--screen":
					// "--screen 800x600" sets 800 by 600. A missing value after an option throws
					// from the constructor, and unknown options are ignored.
					string[] size = args[++i].Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
					break;
				case "--mobile":
					Levels.mobile = true;
					break;
				case "--data":
					Application.persistentDataPath = args[++i];
					break;
				case "--registry":
					MasterServer.registryFolder = args[++i];
					break;
				case "--seed":
					UnityEngine.Random.seed = int.Parse(args[++i]);
					break;
			}
		}
		// Levels are registered only after the options are read, because BuildPlayer reads
		// Levels.mobile and the controls read Screen when they are built.
		Levels.Register();
		Engine.LoadLevel("Menu");
		Engine.Frame();
	}

	public static void Main(string[] args)
	{
		Host host = new Host(args, Console.Out);
		string line;
		// Reading stops on "quit" or at the end of input; the network is disconnected afterwards.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			host.Do(line);
		Network.Disconnect();
	}

	void Frames(int count)
	{
		// Stops early if a frame sets quit.
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	static int Seconds(string s)
	{
		// Converts seconds to whole frames, at least one. Were FrameTime 0.02, "0.5" would give 25
		// frames and "0" would give 1.
		return Math.Max(1, (int)Math.Round(float.Parse(s) / Engine.FrameTime));
	}

	void Point(string x, string y)
	{
		// Commands use a top-left origin, while mousePosition uses bottom-left; on a 720-high
		// screen, y 100 becomes 620.
		Input.mousePosition = new Vector3(float.Parse(x), Screen.height - float.Parse(y), 0f);
	}

	Touch Finger(float x, float y, TouchPhase phase, int id)
	{
		// Flips y the same way as Point.
		return new Touch { fingerId = id, position = new Vector2(x, Screen.height - y), phase = phase };
	}

	/// <summary>Runs one command line and returns what it printed.</summary>
	public string Do(string line)
	{
		StringBuilder printed = new StringBuilder();
		TextWriter console = Console.Out;
		StringWriter capture = new StringWriter(printed);
		// Everything written to the console during the command is captured, returned and then
		// written to output. The finally restores the console even when a command throws.
		Console.SetOut(capture);
		try
		{
			// Extra spaces are dropped, and the trimmed whole line is passed along for "type".
			Run(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), line.Trim());
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Console.WriteLine(Usage);
		}
		finally
		{
			Console.SetOut(console);
		}
		output.Write(printed.ToString());
		return printed.ToString();
	}

	void Run(string[] w, string line)
	{
		if (w.Length == 0)
			return;
		switch (w[0])
		{
			case "wait":
				Frames(Seconds(w[1]));
				break;
			case "frames":
				Frames(int.Parse(w[1]));
				break;
			case "click":
			case "rclick":
				Point(w[1], w[2]);
				// 0 is a left click, 1 a right click.
				Input.clickNext = w[0] == "click" ? 0 : 1;
				Frames(1);
				break;
			case "key":
				Input.pressNext.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Frames(1);
				break;
			case "hold":
				int held = Seconds(w[2]);
				// For example, "hold W+LeftShift 1" holds both keys, then clears them and runs one
				// more frame so the release is seen.
				Input.holdKeys.UnionWith(Array.ConvertAll(w[1].Split('+'), name => (KeyCode)Enum.Parse(typeof(KeyCode), name, true)));
				Frames(held);
				Input.holdKeys.Clear();
				Frames(1);
				break;
			case "touch":
				Input.touchesNext.Add(Finger(float.Parse(w[1]), float.Parse(w[2]), TouchPhase.Began, nextFinger++));
				Frames(1);
				break;
			case "drag":
				// The touch begins at the start point, then moves in equal steps, one frame each;
				// "drag 0 0 100 0" over 4 steps passes x 25, 50, 75 and 100. The touch stays held
				// until release.
				int id = nextFinger++;
				float x1 = float.Parse(w[1]), y1 = float.Parse(w[2]), x2 = float.Parse(w[3]), y2 = float.Parse(w[4]);
				int steps = Seconds(w[5]);
				Input.touchesNext.Add(Finger(x1, y1, TouchPhase.Began, id));
				Frames(1);
				for (int i = 1; i <= steps; i++)
				{
					// The touch is looked up by id because other touches may still be in the list.
					int at = Input.touchesNext.FindIndex(t => t.fingerId == id);
					Input.touchesNext[at] = Finger(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, TouchPhase.Moved, id);
					Frames(1);
				}
				break;
			case "release":
				// Every held touch is marked Ended, and two frames are run.
				for (int i = 0; i < Input.touchesNext.Count; i++)
				{
					Touch t = Input.touchesNext[i];
					t.phase = TouchPhase.Ended;
					Input.touchesNext[i] = t;
				}
				nextFinger = 0;
				Frames(2);
				break;
			case "scroll":
				Input.scrollNext = float.Parse(w[1]);
				Frames(1);
				break;
			case "type":
				// Substring(5) skips "type ", so "type hello world" types "hello world" and a bare
				// "type" types nothing.
				GUI.typeNext = line.Length > 5 ? line.Substring(5) : string.Empty;
				Frames(1);
				break;
			case "screen":
				foreach (GuiRecord r in GUI.records)
					Console.WriteLine(r);
				break;
			case "world":
				// Only objects active in the hierarchy are listed, so hidden previews and the
				// inactive lobby are left out.
				foreach (GameObject go in Engine.Objects)
					if (go.activeInHierarchy)
						Console.WriteLine(Describe(go));
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				Console.WriteLine(Usage);
				break;
		}
	}

	/// <summary>One object as the renderer would show it: name, tag, position, and what it plays or shows.</summary>
	static string Describe(GameObject go)
	{
		StringBuilder s = new StringBuilder(go.name + " [" + go.tag + "] " + go.transform.position);
		Animation anim = go.GetComponent<Animation>();
		// Only these clip names are checked, so another playing clip is not shown.
		foreach (string clip in new[] { "idle", "walk", "run", "death", "PlayerDeath", "AxeAttack", "LegAttack", "attack", "UpCam", "DownCam", "C4D Animation Take" })
			if (anim != null && anim.IsPlaying(clip))
				s.Append(" anim:" + clip);
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying)
			s.Append(" playing:" + audio.clip.name);
		TextMesh text = go.GetComponent<TextMesh>();
		if (text != null)
			s.Append(" text:" + text.text + (go.GetComponent<MeshRenderer>().enabled ? string.Empty : " (hidden)"));
		return s.ToString();
	}
}
