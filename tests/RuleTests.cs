using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void GetNormalAngelGivesEachQuadrantItsAngle()
	{
		Libs.TankLibs libs = new Libs.TankLibs();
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
		int[,] damage = { { 15, 10, 6 }, { 30, 15, 10 }, { 30, 30, 15 } };
		for (int from = 0; from < 3; from++)
			for (int to = 0; to < 3; to++)
				Assert.Equal(30 - damage[from, to], libs.GetNewHealth(from, to, 30, true));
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
		Assert.Equal(20, libs.GetNewArmorHealth(0, 0));
		Assert.Equal(20, libs.GetNewArmorHealth(0, 1));
		Assert.Equal(23, libs.GetNewArmorHealth(0, 2));
		Assert.Equal(15, libs.GetNewArmorHealth(1, 1));
		Assert.Equal(0, libs.GetNewArmorHealth(2, 0));
		Assert.Equal(30, libs.GetNewArmorHealth(3, 1));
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
		string[] values = { "33", "100", "0", "0", "133" };
		for (int i = 0; i < values.Length; i++)
			Assert.Contains("Label \"" + values[i] + "\" 600 " + (150 + 50 * i), Game.Screen());
		Assert.Equal(100, PlayerPrefs.GetInt("LevelBestTime1"));
	}
}
