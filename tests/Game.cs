using System;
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

	/// <summary>Mission scene n with the saved control and tank type, played past its countdown; quiet sets the bots inactive before their first shot.</summary>
	public static Tank Mission(int level, int control = 0, int tank = 0, Action prefs = null, bool quiet = true)
	{
		New();
		PlayerPrefs.SetInt("ControlType", control);
		PlayerPrefs.SetInt("TankType", tank);
		if (prefs != null)
			prefs();
		Engine.LoadScene(level);
		Play("wait 3.9");
		if (quiet)
			Quiet();
		Play("wait 0.2");
		return Player();
	}

	public static Tank Player()
	{
		GameObject tank = GameObject.FindWithTag("userTank");
		return tank == null ? null : tank.GetComponent<Tank>();
	}

	/// <summary>The script point over a ground point, for the camera looking down from (0, 50, 0).</summary>
	public static string At(Vector3 p)
	{
		return Math.Round(512 + p.x * 10) + " " + Math.Round(300 - p.z * 10);
	}

	/// <summary>Bots set inactive, kept in Bots: no moves, shots or hits.</summary>
	public static GameObject[] Bots;

	public static void Quiet()
	{
		Bots = GameObject.FindGameObjectsWithTag("bot");
		foreach (GameObject bot in Bots)
			bot.active = false;
	}

	public static int Count(string text, string part)
	{
		return text.Split(part).Length - 1;
	}
}
