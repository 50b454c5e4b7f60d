using System.IO;
using UnityEngine;

/// <summary>Runs the example's scenes and frame driver on a script and reads back what was printed and drawn.</summary>
static class Game
{
	/// <summary>A first start of the program: no saved prefs, the menu scene loaded.</summary>
	public static void New()
	{
		PlayerPrefs.DeleteAll();
		Program.Start();
	}

	/// <summary>Plays script lines and returns what the run printed.</summary>
	public static string Play(params string[] lines)
	{
		StringWriter output = new StringWriter();
		Program.Play(new StringReader(string.Join("\n", lines)), output);
		return output.ToString();
	}

	/// <summary>What the last frame drew, a line an item.</summary>
	public static string Screen()
	{
		return string.Join("\n", Engine.Listing());
	}
}
