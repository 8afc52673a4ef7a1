// Each test builds the example's scene afresh, with a fresh prefs file, and plays it by commands.
using System;
using System.IO;
using System.Linq;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string m_Prefs = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N") + ".txt");
	protected Host m_Game;

	protected GameTest() => Environment.SetEnvironmentVariable("LC_ALL", "en_US.UTF-8");

	protected string Start(int width = 1080, int height = 1920, bool debug = false)
	{
		m_Game = Host.Start(m_Prefs, width, height, debug);
		return m_Game.State();
	}

	/// <summary>Runs the commands and returns all that they printed.</summary>
	protected string Do(params string[] commands) => string.Concat(commands.Select(c => m_Game.Run(c)));

	/// <summary>Ends the program and starts it again with the same prefs file.</summary>
	protected string Restart(int width = 1080, int height = 1920)
	{
		m_Game.Run("quit");
		return Start(width, height);
	}

	/// <summary>The last state printed: what the screen shows now.</summary>
	protected string Now() => m_Game.State();

	protected static string Line(string output, string prefix) =>
		output.Split('\n').Last(l => l.StartsWith(prefix));

	/// <summary>The events line with only the given events on.</summary>
	protected static string Events(params int[] on)
	{
		var digits = new char[40];
		for (int i = 0; i < 40; i++) digits[i] = Array.IndexOf(on, i) >= 0 ? '1' : '0';
		return "events: " + new string(digits) + "\n";
	}

	protected static bool Active(string path) => Host.FindAny(path).activeSelf;

	public void Dispose()
	{
		File.Delete(m_Prefs);
		Environment.SetEnvironmentVariable("LC_ALL", null);
	}
}
