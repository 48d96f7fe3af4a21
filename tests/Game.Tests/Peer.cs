using System;
using System.Diagnostics;
using System.IO;
using System.Text;

/// <summary>A game in its own host process, for the multiplayer tests: two of them meet over loopback.</summary>
public sealed class Peer : IDisposable
{
	readonly Process process;
	static readonly string hostDll = Path.Combine(AppContext.BaseDirectory, "Host.dll");

	public Peer(string registry)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + hostDll + "\" --registry \"" + registry + "\" --data \"" + Play.Folder() + "\"");
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.UseShellExecute = false;
		process = Process.Start(start);
	}

	/// <summary>Runs the commands and returns what they printed; an unknown command marks the end.</summary>
	public string Do(params string[] commands)
	{
		foreach (string c in commands)
			process.StandardInput.WriteLine(c);
		process.StandardInput.WriteLine("sync");
		StringBuilder printed = new StringBuilder();
		string line;
		while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("commands:"))
			printed.AppendLine(line);
		return printed.ToString();
	}

	/// <summary>Lets both games run a while, turn about, so each answers the other.</summary>
	public static void Run(Peer a, Peer b, int rounds)
	{
		for (int i = 0; i < rounds; i++)
		{
			a.Do("frames 3");
			System.Threading.Thread.Sleep(30);
			b.Do("frames 3");
			System.Threading.Thread.Sleep(30);
		}
	}

	public void Dispose()
	{
		if (process.HasExited)
			return;
		process.StandardInput.WriteLine("quit");
		if (!process.WaitForExit(5000))
			process.Kill();
	}
}
