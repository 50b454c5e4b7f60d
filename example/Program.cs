using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the menu scene and plays an input script: wait S, tap X Y, down X Y, move X Y, up,
/// key Escape, screen, look. X and Y are pixels from the top left, as a screenshot reads.
/// Arguments: "mouse" runs the game as the editor, the finger acting as the mouse; two numbers set the screen size.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.isEditor = Array.IndexOf(args, "mouse") >= 0;
		int[] size = Array.ConvertAll(Array.FindAll(args, a => a != "mouse"), int.Parse);
		if (size.Length == 2) Start(1, size[0], size[1]);
		else Start();
		Play(Console.In, Console.Out);
	}

	public static void Start(int seed = 1, int width = 1024, int height = 600)
	{
		Engine.Reset(seed);
		Screen.width = width; Screen.height = height;
		Engine.Build = Scenes.Build;
		Engine.LoadScene(0);
	}

	public static void Play(TextReader script, TextWriter output)
	{
		Engine.Out = output;
		string line;
		while (!Engine.Quitted && (line = script.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			output.WriteLine("> " + line.Trim());
			float x = w.Length > 2 ? float.Parse(w[1]) : 0, y = w.Length > 2 ? Screen.height - float.Parse(w[2]) : 0;
			switch (w[0])
			{
				case "wait": Engine.Run(float.Parse(w[1])); break;
				case "tap": Input.Down(x, y); Engine.Frame(); Input.Up(); Engine.Frame(); break;
				case "down": Input.Down(x, y); Engine.Frame(); break;
				case "move": Input.Move(x, y); Engine.Frame(); break;
				case "up": Input.Up(); Engine.Frame(); break;
				case "key": Input.Key(KeyCode.Escape); Engine.Frame(); break;
				case "screen": foreach (string item in Engine.Listing()) output.WriteLine(item); break;
				case "look": foreach (string item in Engine.Look()) output.WriteLine(item); break;
				default: output.WriteLine("unknown command"); break;
			}
		}
	}
}
