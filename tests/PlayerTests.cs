/*
 * Checks the player's weapons, damage, HUD, pause menu and end-of-mission screens. Each test
 * writes PlayerPrefs through the callback passed as the fourth argument of Game.Mission, plays
 * taps through Game.Play, then reads Game.Screen and PlayerPrefs. Taps on HUD buttons use the
 * centres of the buttons listed in the HUD test: a 64-pixel button at 75 5 is tapped at 107 37.
 * When only the outcome matters, bots are killed directly through Bots.ChangeHealth rather than by
 * shooting.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// Stores a round count and a status of 1 for tank type 0, the "0" suffix that every ammo key
	/// in these tests carries.
	/// </summary>
	static void Ammo(string count, string status, int rounds)
	{
		PlayerPrefs.SetInt(count + "0", rounds);
		PlayerPrefs.SetInt(status + "0", 1);
	}

	/// <summary>
	/// Calls ChangeHealth(0, 2) on each bot in Game.Bots; the victory test relies on this leaving
	/// no bot alive.
	/// </summary>
	static void KillBots()
	{
		foreach (GameObject bot in Game.Bots)
			bot.GetComponent<Bots>().ChangeHealth(0, 2);
	}

	[Fact]
	public void RocketHomesOnABotAndOneShotKillsAtOnceThenGunZeroIsBack()
	{
		Tank tank = Game.Mission(1, 0, 0, () => { Ammo("RocketCount", "RoketStatus", 2); Ammo("OneShotCount", "OneShotStatus", 1); });
		Libs.TankLibs libs = new Libs.TankLibs();
		// Only bot 2 is made active, so the rocket fired at the origin has to home onto it.
		Game.Bots[2].active = true;
		Game.Play("tap 107 37");
		Assert.Equal(1, libs.GetGunType());
		Game.Play("tap " + Game.At(new Vector3(0, 0, 0)), "wait 1.5");
		Assert.True(Game.Bots[2] == null);
		Assert.Equal(2, new Bot_Libs.BotsObj().BotCount);
		Assert.Equal(1, PlayerPrefs.GetInt("RocketCount0"));
		Assert.Equal(1, new Score.myScore().Kills);

		// 177 37 is the centre of the gun 2 button at 145 5. The tank is then placed six units
		// from bot 0, so the one-shot round reaches it within 0.3 s.
		Game.Play("tap 177 37");
		Assert.Equal(2, libs.GetGunType());
		Game.Bots[0].active = true;
		tank.transform.position = Game.Bots[0].transform.position + new Vector3(-6, 0, 0);
		Game.Play("tap " + Game.At(Game.Bots[0].transform.position), "wait 0.3");
		Assert.True(Game.Bots[0] == null);
		Assert.Equal(1, new Bot_Libs.BotsObj().BotCount);
		// With its single round spent, the one-shot gun drops back to gun 0 and its stored count
		// reaches 0.
		Assert.Equal(0, libs.GetGunType());
		Assert.Equal(0, PlayerPrefs.GetInt("OneShotCount0"));
	}

	[Fact]
	public void AirStrikeDropsFourBombsOnTheTappedPointAndWaitsTwoSeconds()
	{
		Game.Mission(1, 0, 0, () => Ammo("AitStrikeCount", "AitStrikeStatus", 2));
		Game.Play("tap 247 37");
		// The strike is centred 20 units above the tapped point; three bombs land within 1.6 s and
		// the fourth within the next 0.4 s.
		string output = Game.Play("tap " + Game.At(new Vector3(20, 0, 0)), "wait 1.6");
		Assert.Equal(new Vector3(20, 20, 0), GameObject.Find("AirStrike").transform.position);
		Assert.Equal(3, Game.Count(output, "sound boom"));
		output = Game.Play("tap " + Game.At(new Vector3(-20, 0, 0)), "wait 0.4");
		Assert.Equal(1, Game.Count(output, "sound boom"));
		Assert.Equal(new Vector3(20, 20, 0), GameObject.Find("AirStrike").transform.position);
		// A tap during the wait does not move the strike. Once the wait has passed, the next tap
		// moves it to (-20, 20, 0), and with both charges used the gun returns to 0.
		Game.Play("tap " + Game.At(new Vector3(-20, 0, 0)), "wait 0.1");
		Assert.Equal(new Vector3(-20, 20, 0), GameObject.Find("AirStrike").transform.position);
		Assert.Equal(0, new Libs.TankLibs().GetGunType());
	}

	[Fact]
	public void HitsWearTheArmourThenHealthAndDeathClearsAmmoAndLoses()
	{
		// Armour starts with 30 life and status 0; one shell fired by GetShell from a point six
		// units left of the tank cuts it to 20.
		Tank tank = Game.Mission(1, 0, 0, () => { PlayerPrefs.SetInt("ArmorStatus0", 0); PlayerPrefs.SetInt("ArmorHealth0", 30); Ammo("RocketCount", "RoketStatus", 3); });
		SharedObjects.Objs objs = new SharedObjects.Objs();
		Assert.True(tank.Armor.active);
		GameObject gun = new GameObject("Gun");
		gun.transform.position = tank.transform.position + new Vector3(-6, 0, 0);
		new Libs.TankLibs().GetShell(gun.transform, gun.transform, 0, 0, null, true, true);
		Game.Play("wait 0.5");
		Assert.Equal(20, objs.GetArmorHealth());
		// Two more hits break the armour, set ArmorStatus0 to -1 and leave health at 30; the next
		// hit halves health to 15 and shows ShieldLost.
		tank.ChangeHealth(0);
		tank.ChangeHealth(0);
		Assert.False(tank.Armor.active);
		Assert.Equal(-1, PlayerPrefs.GetInt("ArmorStatus0"));
		Assert.Equal(30, tank.Health);
		tank.ChangeHealth(0);
		Game.Play("wait 0.1");
		Assert.Equal(15, tank.Health);
		Assert.Contains("Label ShieldLost 880 5 64 32", Game.Screen());
		// The fourth hit kills the tank: after 1.8 s the player is gone and the rocket ammo is
		// wiped, but the lose screen only shows between 1.8 and 2.1 s.
		tank.ChangeHealth(0);
		Game.Play("wait 1.8");
		Assert.Null(Game.Player());
		Assert.Equal(0, PlayerPrefs.GetInt("RocketCount0"));
		Assert.Equal(0, PlayerPrefs.GetInt("RoketStatus0"));
		Assert.DoesNotContain("you lose", Game.Screen());
		Game.Play("wait 0.3");
		Assert.Contains("Label \"you lose\"", Game.Screen());
		Assert.Contains("Label \"MAIN BASE\" 200 300", Game.Screen());
		// 700 335 is the tap point that reloads scene 1 from the lose screen.
		Assert.Contains("load scene 1", Game.Play("tap 700 335"));
		Assert.Contains("Label \"loading\"", Game.Screen());
	}

	[Fact]
	public void HudShowsPauseShieldGunCountsAndIcons()
	{
		// Expected HUD values: 99 rounds for gun 0, the 2 rockets written in the callback, 0
		// one-shot rounds, and a full 128-pixel reload bar.
		Game.Mission(1, 0, 0, () => Ammo("RocketCount", "RoketStatus", 2));
		string screen = Game.Screen();
		Assert.Contains("Button Pause 955 5 64 64", screen);
		Assert.Contains("Label Shield 880 5 64 64", screen);
		Assert.DoesNotContain("ShieldLost", screen);
		Assert.Contains("Button Gun0Icon1 5 5", screen);
		Assert.Contains("Button Gun1Icon2 75 5", screen);
		Assert.Contains("Button Gun2Icon0 145 5", screen);
		Assert.Contains("Label \"99\" 32 47 32 32", screen);
		Assert.Contains("Label \"2\" 102 47 32 32", screen);
		Assert.Contains("Label \"0\" 172 47 32 32", screen);
		Assert.Contains("Texture Reload 300 5 128 25", screen);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndOffersResetMainBaseAndQuit()
	{
		Game.Mission(1);
		Libs.TankLibs libs = new Libs.TankLibs();
		// 987 37 is the centre of the Pause button at 955 5; while paused, a 1 s wait leaves
		// Time.time unchanged.
		Game.Play("tap 987 37");
		Assert.Contains("Label \"PAUSE\"", Game.Screen());
		float time = Time.time;
		Game.Play("wait 1");
		Assert.Equal(time, Time.time);
		// In the pause menu, 512 335 resumes, 852 335 loads scene 1 and 172 335 loads scene 0;
		// Escape opens the menu, and a second Escape quits.
		Game.Play("tap 512 335", "wait 0.2");
		Assert.False(libs.Pause);
		Assert.DoesNotContain("PAUSE", Game.Screen());
		Game.Play("key Escape");
		Assert.Contains("Label \"PAUSE\"", Game.Screen());
		Assert.Contains("load scene 1", Game.Play("tap 852 335"));
		Game.Play("wait 4.1", "key Escape");
		Assert.Contains("load scene 0", Game.Play("tap 172 335"));
		Game.Mission(1);
		Assert.Contains("quit", Game.Play("key Escape", "key Escape"));
	}

	[Fact]
	public void LastBotDownShowsVictoryAfterTwoSecondsAndSavesTheRun()
	{
		Game.Mission(1);
		// Bonus drops are switched off, so only the counts set here feed the score.
		Bonuses._this.LevelBonus[0].OverallChance = -1;
		Score.myScore score = new Score.myScore();
		for (int i = 0; i < 4; i++)
			score.AddReleasedShell();
		for (int i = 0; i < 3; i++)
			score.AddHitShell();
		score.AddReleasedBonus();
		score.AddReleasedBonus();
		score.AddFoundBonus();
		new Libs.TankLibs().TankHealth = 15;
		score.GetScore().StartTime = Time.fixedTime - 50;
		KillBots();
		Game.Play("wait 1.9");
		Assert.DoesNotContain("Victory", Game.Screen());
		Game.Play("wait 0.2");
		// Worked score: 3 hits of 4 shells give 75, health 15 of 30 gives 50, 1 found of 2
		// released bonuses gives 50, and a 50 s run gives 150, for a total of 325. Rows sit 50
		// pixels apart from y = 150.
		string[][] rows = { new[] { "Accuracy  ", "75" }, new[] { "Health  ", "50" }, new[] { "Bonus  ", "50" }, new[] { "Time  ", "150" }, new[] { "Total ", "325" } };
		for (int i = 0; i < rows.Length; i++)
		{
				Assert.Contains("Label \"" + rows[i][0] + "\" 400 " + (150 + 50 * i), Game.Screen());
			Assert.Contains("Label \"" + rows[i][1] + "\" 600 " + (150 + 50 * i), Game.Screen());
		}
		// The run's time, score and three kills are saved, and the armour status reads -1
		// afterwards.
		Assert.Equal(50, PlayerPrefs.GetInt("LevelBestTime1"));
		Assert.Equal(325, PlayerPrefs.GetInt("LevelScore1"));
		Assert.Equal(325, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelKills1"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(-1, PlayerPrefs.GetInt("ArmorStatus0"));
		Assert.Contains("load scene 2", Game.Play("tap 852 535"));
		Assert.Contains("Label \"loading\"", Game.Screen());

		// On mission 45 the victory screen appears without a Next level button.
		Game.Mission(45);
		KillBots();
		Game.Play("wait 2.1");
		Assert.Contains("Victory", Game.Screen());
		Assert.DoesNotContain("Next level", Game.Screen());
	}

	[Fact]
	public void ControlLayoutScalesWithTheScreenAndFollowsTheControlType()
	{
		// The callback sets the screen to 1280 by 720, and the pad and fire textures are checked
		// at the positions and sizes that this layout gives.
		Game.Mission(1, 2, 0, () => { Screen.width = 1280; Screen.height = 720; });
		string screen = Game.Screen();
		Assert.Contains("GUITexture MovePadBackground 50 518 154 154", screen);
		Assert.Contains("GUITexture TowerPadBackground 1070 518 154 154", screen);
		Assert.Contains("GUITexture Fire 1200 446 64 64", screen);
		// Control type 1 shows no GUITexture and type 0 shows only the move pad; taps at 282 60
		// and 104 440 then fire nothing.
		Game.Mission(1, 1);
		Assert.DoesNotContain("GUITexture", Game.Screen());
		Game.Mission(1, 0);
		Assert.Contains("GUITexture MovePad ", Game.Screen());
		Assert.DoesNotContain("TowerPad", Game.Screen());
		Assert.DoesNotContain("Fire", Game.Screen());
		Assert.DoesNotContain("sound shot", Game.Play("tap 282 60", "wait 0.1"));
		Assert.DoesNotContain("sound shot", Game.Play("tap 104 440", "wait 0.1"));
	}
}
