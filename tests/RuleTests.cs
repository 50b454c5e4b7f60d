/*
 * Checks the numeric rules in TankLibs, Score, Bonuses and SharedGUI directly, playing only a few
 * frames. Every test in the assembly runs one at a time, because the tests share static state such
 * as PlayerPrefs and Bonuses._this.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void GetNormalAngelGivesEachQuadrantItsAngle()
	{
		Libs.TankLibs libs = new Libs.TankLibs();
		// Each sign pair maps to one diagonal: (1, 1) gives 315, (-1, 1) 225, (-1, -1) 135 and (1,
		// -1) 45.
		Assert.Equal(315f, libs.GetNormalAngel(1, 1), 3);
		Assert.Equal(225f, libs.GetNormalAngel(-1, 1), 3);
		Assert.Equal(135f, libs.GetNormalAngel(-1, -1), 3);
		Assert.Equal(45f, libs.GetNormalAngel(1, -1), 3);
	}

	[Fact]
	public void GetNewHealthTakesTheShootersShareOfTankLifeByTier()
	{
		Game.New();
		Engine.LoadScene(1);
		Libs.TankLibs libs = new Libs.TankLibs();
		// Rows are indexed by the first argument and columns by the second; for example, (0, 2) on
		// 30 life takes 6 and leaves 24.
		int[,] damage = { { 15, 10, 6 }, { 30, 15, 10 }, { 30, 30, 15 } };
		for (int from = 0; from < 3; from++)
			for (int to = 0; to < 3; to++)
				Assert.Equal(30 - damage[from, to], libs.GetNewHealth(from, to, 30, true));
		// A first argument of 3 deals no damage. With true, the shared TankHealth stays 30; with
		// false, the result 30 - 10 = 20 is stored in it.
		Assert.Equal(30, libs.GetNewHealth(3, 0, 30, true));
		Assert.Equal(30, libs.TankHealth);
		Assert.Equal(20, libs.GetNewHealth(1, 2, 30, false));
		Assert.Equal(20, libs.TankHealth);
	}

	[Fact]
	public void GetNewArmorHealthDividesArmourLifeByTierAndArmourType()
	{
		Game.New();
		Engine.LoadScene(1);
		Libs.TankLibs libs = new Libs.TankLibs();
		// From the default armour state, (0, 0) and (0, 1) leave 20, (0, 2) leaves 23, (1, 1)
		// leaves 15, (2, 0) leaves 0 and (3, 1) leaves the full 30.
		Assert.Equal(20, libs.GetNewArmorHealth(0, 0));
		Assert.Equal(20, libs.GetNewArmorHealth(0, 1));
		Assert.Equal(23, libs.GetNewArmorHealth(0, 2));
		Assert.Equal(15, libs.GetNewArmorHealth(1, 1));
		Assert.Equal(0, libs.GetNewArmorHealth(2, 0));
		Assert.Equal(30, libs.GetNewArmorHealth(3, 1));
		// After SetArmorStatus(1), the same (0, 1) hit leaves the full 30.
		new SharedObjects.Objs().SetArmorStatus(1);
		Assert.Equal(30, libs.GetNewArmorHealth(0, 1));
	}

	[Fact]
	public void CalcScoreGivesNoBonusWithoutDropsAndNoTimeScorePastTheLimit()
	{
		Game.Mission(1);
		Bonuses._this.LevelBonus[0].OverallChance = -1;
		Score.myScore score = new Score.myScore();
		for (int i = 0; i < 3; i++)
			score.AddReleasedShell();
		score.AddHitShell();
		score.GetScore().StartTime = Time.fixedTime - 100;
		foreach (GameObject bot in Game.Bots)
			bot.GetComponent<Bots>().ChangeHealth(0, 1);
		Game.Play("wait 2.1");
		// 1 hit of 3 shells gives 33, untouched health gives 100, no released bonuses give 0, and
		// a 100 s run earns no time score, so the total is 133.
		string[] values = { "33", "100", "0", "0", "133" };
		for (int i = 0; i < values.Length; i++)
			Assert.Contains("Label \"" + values[i] + "\" 600 " + (150 + 50 * i), Game.Screen());
		Assert.Equal(100, PlayerPrefs.GetInt("LevelBestTime1"));
	}

	[Fact]
	public void BonusPickFollowsTheCumulativeTableAndTheMineLiesUncounted()
	{
		Game.Mission(1);
		Score.myScore score = new Score.myScore();
		// An OverallChance of -1 drops nothing, even with every table entry at 100.
		Bonuses._this.LevelBonus[0] = new Bonus { OverallChance = -1, ArmorChance = new[] { 100, 100, 100, 100, 100, 100 } };
		new Bonuses.GetBonus().GetCurrentBonus(1, new Vector3(5, 1.25f, 5));
		Game.Play("wait 0.02");
		Assert.Null(GameObject.FindWithTag("bonus"));
		// ArmorChance is read as a cumulative table: zeros at 0 to 2 and 100 from index 3 give
		// item 3, the Mine. The mine lands at y = 0 and is not counted as a released bonus.
		Bonuses._this.LevelBonus[0] = new Bonus { OverallChance = 100, ArmorChance = new[] { 0, 0, 0, 100, 100, 100 } };
		new Bonuses.GetBonus().GetCurrentBonus(1, new Vector3(5, 1.25f, 5));
		Game.Play("wait 0.02");
		GameObject mine = GameObject.FindWithTag("bonus");
		Assert.Equal("Mine", mine.name);
		Assert.Equal(new Vector3(5, 0, 5), mine.transform.position);
		Assert.Equal(0, score.GetScore().ReleasedBonus);
		Object.Destroy(mine);
		// Moving the first 100 to index 4 yields a pickup with BonusType 4, and this one is
		// counted.
		Bonuses._this.LevelBonus[0].ArmorChance = new[] { 0, 0, 0, 0, 100, 100 };
		new Bonuses.GetBonus().GetCurrentBonus(1, new Vector3(5, 1.25f, 5));
		Game.Play("wait 0.02");
		GameObject health = GameObject.FindWithTag("bonus");
		Assert.Equal(4, health.GetComponent<RotateBox>().BonusType);
		Assert.Equal(1, score.GetScore().ReleasedBonus);
	}

	[Fact]
	public void ScoreAddsTotalsAndKeepsTheBestTimeAndHighestLevelScore()
	{
		Game.New();
		Game.Play("wait 0.02");
		Score.myScore score = new Score.myScore();
		// TotalScore takes every change, so 100 then -30 gives 70, while AllTotalScore keeps only
		// the 100 that was added.
		score.SetTotalScore(100);
		score.SetTotalScore(-30);
		Assert.Equal(70, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(100, PlayerPrefs.GetInt("AllTotalScore"));
		// Best time keeps the lower value, so 50 survives the later 70, while TotalTime sums both
		// runs to 120; level score keeps the higher value, so 200 survives 100.
		score.SetBestTime(3, 50);
		Assert.Equal(50, score.GetBestTime(2));
		score.SetBestTime(3, 70);
		Assert.Equal(0, score.GetBestTime(2));
		Assert.Equal(50, PlayerPrefs.GetInt("LevelBestTime3"));
		Assert.Equal(120, PlayerPrefs.GetInt("TotalTime"));
		score.SetLevelScore(3, 200);
		score.SetLevelScore(3, 100);
		Assert.Equal(200, PlayerPrefs.GetInt("LevelScore3"));
		Assert.Equal(200, score.GetLevelScore(2));
	}

	[Fact]
	public void AmmoIsSavedAndReadBackPerTankType()
	{
		Game.New();
		// Ammo keys end in the current TankType, so gun 1 writes RocketCount1 and RoketStatus1
		// while TankType is 1.
		PlayerPrefs.SetInt("TankType", 1);
		Game.Play("wait 0.02");
		SharedGUI.myGUI gui = new SharedGUI.myGUI();
		gui.SetGunNumber(1, 2);
		gui.SetGunStatus(1, true);
		Assert.Equal(2, PlayerPrefs.GetInt("RocketCount1"));
		Assert.Equal(1, PlayerPrefs.GetInt("RoketStatus1"));
		PlayerPrefs.SetInt("TankType", 2);
		// After ReReadShellStatus under type 2, the values come from the type 2 keys, and a stored
		// status of 2 reads as false; switching back and re-reading restores the type 1 values.
		PlayerPrefs.SetInt("OneShotStatus2", 2);
		gui.ReReadShellStatus();
		Assert.Equal(0, gui.GetGunNumber(1));
		Assert.False(gui.GetGunStatus(1));
		Assert.False(gui.GetGunStatus(2));
		PlayerPrefs.SetInt("TankType", 1);
		gui.ReReadShellStatus();
		Assert.Equal(2, gui.GetGunNumber(1));
		Assert.True(gui.GetGunStatus(1));
	}
}
