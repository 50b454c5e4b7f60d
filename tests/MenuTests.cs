/*
 * Drives the menu screens with script taps, then reads back what the last frame drew through
 * Game.Screen. Saved progress is set in PlayerPrefs before the taps. Some tests call Program.Start
 * again to check what carries over to the next start.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Each tap lands 32 below the drawn y of its label (150, 240, 330, 420).
	/// </summary>
	const string Play = "tap 178 182", Options = "tap 178 272", Stat = "tap 178 362", Help = "tap 178 452";

	[Fact]
	public void MainMenuSlidesInOpensEachScreenAndEscapeGoesBackThenQuits()
	{
		Game.New();
		Game.Play("wait 0.2");
		// At 0.2 s the menu is still sliding in, so HELP has not reached 50 420.
		Assert.DoesNotContain("Label \"HELP\" 50 420", Game.Screen());
		Game.Play("wait 1");
		foreach (string label in new[] { "\"PLAY\" 50 150", "\"OPTIONS\" 50 240", "\"STAT\" 50 330", "\"HELP\" 50 420" })
			Assert.Contains("Label " + label, Game.Screen());
		string[][] screens = { new[] { Play, "MISSION 1" }, new[] { Options, "Control type:" }, new[] { Stat, "Total Score: " }, new[] { Help, "HelpScreen0" } };
		foreach (string[] screen in screens)
		{
			Game.Play(screen[0], "wait 0.1");
			Assert.Contains(screen[1], Game.Screen());
			Assert.DoesNotContain("\"OPTIONS\"", Game.Screen());
			Game.Play("key Escape", "wait 0.1");
			Assert.Contains("\"OPTIONS\"", Game.Screen());
		}
		Assert.Contains("quit", Game.Play("key Escape"));
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void MissionSelectOffersUnlockedMissionsWithTheirRecordsAndScrolls()
	{
		Game.New();
		PlayerPrefs.SetInt("UnlockedLevel", 2);
		PlayerPrefs.SetInt("LevelScore2", 321);
		PlayerPrefs.SetInt("LevelBestTime2", 45);
		PlayerPrefs.SetInt("LevelKills2", 7);
		Game.Play("wait 1", Play, "tap 100 155", "wait 0.1");
		Assert.Contains("Texture LevelScreen1 ", Game.Screen());
		Assert.Contains("\"Higthscore: 321\"", Game.Screen());
		Assert.Contains("\"Besttime: 45\"", Game.Screen());
		Assert.Contains("\"Kills: 7\"", Game.Screen());
		Game.Play("tap 100 225", "wait 0.1");
		Assert.Contains("Texture LevelScreen2 ", Game.Screen());
		// Rows are 70 apart from 155, so this taps the fourth row, past UnlockedLevel 2, and the
		// shown mission stays LevelScreen2.
		Game.Play("tap 100 365", "wait 0.1");
		Assert.Contains("Texture LevelScreen2 ", Game.Screen());
		Assert.Contains("Label MainButton1 50 330 245 70", Game.Screen());
		Assert.DoesNotContain("MISSION 9", Game.Screen());
		// Dragging up by 100 scrolls the list until MISSION 9 is in view.
		Game.Play("down 600 300", "move 600 200", "up", "wait 0.1");
		Assert.Contains("Label \"MISSION 9\" 70 510 236 35", Game.Screen());
	}

	[Fact]
	public void TankAndAmmoScreenSavesTankBuysAtThePriceOrAboveAndPlayLoadsTheMission()
	{
		Game.New();
		PlayerPrefs.SetInt("UnlockedLevel", 2);
		PlayerPrefs.SetInt("TotalScore", 600);
		PlayerPrefs.SetInt("RoketStatus1", 1);
		Game.Play("wait 1", Play, "tap 100 155", "tap 822 535", "tap 500 150", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("TankType"));
		Assert.Contains("Texture MainButton4 188 420", Game.Screen());
		// Buying costs 500, so TotalScore goes from 600 to 100, a rocket is added, and the buy
		// button goes because 100 is below the price.
		Game.Play("tap 250 445", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("RocketCount1"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
		Assert.Contains("\"score: 100\"", Game.Screen());
		Assert.DoesNotContain("MainButton4", Game.Screen());
		// The play button loads scene 2 for mission 1 and saves Level 1.
		string output = Game.Play("tap 850 545");
		Assert.Contains("Label \"loading\"", Game.Screen());
		Assert.Contains("load scene 2", output);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));

		// A score of exactly 500 still shows the buy button, so the price is met at or above it.
		PlayerPrefs.SetInt("TotalScore", 500);
		Program.Start();
		Game.Play("wait 1", Play, "tap 822 535", "wait 0.1");
		Assert.Contains("\"500\"", Game.Screen());
		Assert.Contains("Texture MainButton4 ", Game.Screen());
	}

	[Fact]
	public void OptionsCycleControlTypeToggleSoundsAndKeepThemForTheNextStart()
	{
		Game.New();
		Game.Play("wait 1", Options, "wait 0.1");
		Assert.Contains("\"Drap And Tap\"", Game.Screen());
		foreach (string type in new[] { "Swipe and Tap", "Dual drap", "Drap And Tap" })
		{
			// Each tap moves on to the next of three control types, and the third wraps back to
			// the first.
			Game.Play("tap 520 135", "wait 0.1");
			Assert.Contains("\"" + type + "\"", Game.Screen());
		}
		// Both toggles go off without a click sound, and off is saved as 1.
		Assert.DoesNotContain("sound click", Game.Play("tap 520 235", "tap 520 335", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundEf"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Contains("Label \"off\" 400 200", Game.Screen());
		Assert.Contains("Label \"off\" 400 300", Game.Screen());

		// A new start keeps both settings off and plays no sound on the way to Options.
		Program.Start();
		string output = Game.Play("wait 1", Options, "wait 0.1");
		Assert.DoesNotContain("sound", output);
		Assert.Contains("Label \"off\" 400 200", Game.Screen());
		Assert.Contains("Label \"off\" 400 300", Game.Screen());
	}

	[Fact]
	public void StatsShowSavedTotals()
	{
		Game.New();
		PlayerPrefs.SetInt("AllTotalScore", 1234);
		PlayerPrefs.SetInt("TotalTime", 321);
		PlayerPrefs.SetInt("LevelKills1", 2);
		PlayerPrefs.SetInt("LevelKills45", 3);
		Game.Play("wait 1", Stat, "wait 0.1");
		Assert.Contains("Label \"1234\" 550 200", Game.Screen());
		Assert.Contains("Label \"321\" 550 250", Game.Screen());
		// Kills are summed over the levels, so 2 from level 1 plus 3 from level 45 gives 5.
		Assert.Contains("Label \"5\" 550 300", Game.Screen());
	}

	[Fact]
	public void HelpWalksFivePagesForwardAndBackToTheMainMenu()
	{
		Game.New();
		Game.Play("wait 1", Help);
		for (int page = 1; page < 5; page++)
		{
			Game.Play("tap 820 535", "wait 0.1");
			Assert.Contains("Texture HelpScreen" + page, Game.Screen());
		}
		// The last page, HelpScreen4, has no NEXT button.
		Assert.DoesNotContain("\"NEXT\"", Game.Screen());
		for (int page = 3; page >= 0; page--)
		{
			Game.Play("tap 200 535", "wait 0.1");
			Assert.Contains("Texture HelpScreen" + page, Game.Screen());
		}
		Game.Play("tap 200 535", "wait 0.1");
		Assert.Contains("\"PLAY\"", Game.Screen());
	}
}
