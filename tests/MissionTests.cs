/*
 * Plays scripted touch input through the Game harness against mission scenes and checks the player
 * tank: the start countdown, driving with the move pad, swipe driving, tap aiming with reload, and
 * firing under the swipe and dual control types. Game.Play returns the output printed during the
 * steps it runs, and the tests count lines such as "sound shot" in it with Game.Count.
 */
using UnityEngine;
using Xunit;

public class MissionTests
{
	/// <summary>
	/// Screen points, in the "x y" form Game.Play expects, where the tests press the move pad, the
	/// tower pad and the fire button.
	/// </summary>
	const string MovePad = "104 496", TowerPad = "920 496", FireButton = "976 358";

	[Fact]
	public void CountdownShowsThreeTwoOneFireASecondApartBeforeTheTankMoves()
	{
		// The pad is held through the whole countdown, so each step shows that the tank stays at x
		// = 0 until the "FIRE!" label has gone.
		Game.New();
		Engine.LoadScene(1);
		Game.Play("wait 0.5", "down " + MovePad, "move 150 496");
		Tank tank = Game.Player();
		foreach (string text in new[] { "3", "2", "1", "FIRE!" })
		{
			Assert.Contains("Label \"" + text + "\" 0 250 1024 100", Game.Screen());
			Assert.Equal(0, tank.transform.position.x, 3);
			Game.Play("wait 1");
		}
		Assert.DoesNotContain("FIRE!", Game.Screen());
		Assert.True(tank.transform.position.x > 1);
	}

	[Fact]
	public void MovePadDrivesAndTurnsTheTankUntilAWallIsFiveUnitsAhead()
	{
		Tank tank = Game.Mission(1, 0);
		Game.Play("down " + MovePad, "move 150 490", "wait 0.5");
		Assert.True(tank.transform.position.x > 3);
		// The expected heading comes from GetNormalAngel itself, so the pad must feed the same
		// angle rule that RuleTests checks.
		Assert.Equal(new Libs.TankLibs().GetNormalAngel(1, 6f / 32), tank.body.transform.eulerAngles.y, 1);
		Game.Play("wait 5");
		// After 5.5 s of driving the tank settles near x = 40, and it stays there once the pad is
		// released.
		Assert.InRange(tank.transform.position.x, 39.5f, 40.5f);
		Game.Play("up", "wait 0.1");
		Assert.InRange(tank.transform.position.x, 39.5f, 40.5f);
		Game.Play("down " + MovePad, "move 104 470", "wait 0.1", "up");
		Assert.Equal(270, tank.body.transform.eulerAngles.y, 1);
		// Removing every object tagged "barier" clears the blocking wall, so the same pad push now
		// carries the tank past x = 42.
		foreach (GameObject wall in GameObject.FindGameObjectsWithTag("barier"))
			Object.Destroy(wall);
		Game.Play("down " + MovePad, "move 150 496", "wait 0.5");
		Assert.True(tank.transform.position.x > 42);
	}

	[Fact]
	public void SwipeDrivesTheTankItsLengthAlongItWithAGuideLine()
	{
		Tank tank = Game.Mission(1, 1);
		// Game.At turns a world point into a screen point, so this swipe runs ten units toward
		// negative x.
		Game.Play("down " + Game.At(new Vector3(-5, 0, -10)), "move " + Game.At(new Vector3(-15, 0, -10)), "up", "wait 0.3");
		LineRenderer line = tank.GetComponent<LineRenderer>();
		Assert.Equal(2, line.positions.Length);
		Assert.True(line.positions[0].x < line.positions[1].x - 5);
		Assert.Equal(180, tank.body.transform.eulerAngles.y, 1);
		Game.Play("wait 3");
		Assert.InRange(tank.transform.position.x, -10.5f, -9.5f);
		Assert.Equal(-15, tank.transform.position.z, 2);
	}

	[Fact]
	public void TapAimsAndFiresThenReloadsAndCubeInBlocksTheShot()
	{
		Tank tank = Game.Mission(1, 0);
		// About 0.73 s after the shot the reload is near half, and the reload bar is 128 times
		// that fraction wide, so 0.5 gives 64.
		string output = Game.Play("tap " + Game.At(new Vector3(0, 0, 0)), "wait 0.73");
		Assert.Equal(1, Game.Count(output, "sound shot"));
		Assert.Equal(0, tank.tower.transform.right.x, 2);
		Assert.Equal(1, tank.tower.transform.right.z, 2);
		float reload = new Libs.TankLibs().ReloadStatus;
		Assert.InRange(reload, 0.45f, 0.55f);
		Assert.Contains("Texture Reload 300 5 " + System.Math.Round(128 * reload) + " 25", Game.Screen());
		// A second tap while reloading fires nothing; after a further 0.8 s, a tap on a target
		// fires again and turns the tower to face +x.
		Assert.Equal(0, Game.Count(Game.Play("tap " + Game.At(new Vector3(0, 0, 0))), "sound shot"));
		Game.Play("wait 0.8");
		Assert.Equal(0, Game.Count(Game.Play("tap 5 300"), "sound shot"));
		Assert.Equal(1, Game.Count(Game.Play("tap " + Game.At(new Vector3(10, 0, -15))), "sound shot"));
		Assert.Equal(1, tank.tower.transform.right.x, 2);

		// A collider named Cube_in five units ahead of the tank stops the tap toward (0, 0, 10)
		// from producing a shot, even though the reload has finished.
		GameObject cube = new GameObject("Cube_in");
		cube.AddComponent<Collider>();
		cube.transform.position = tank.transform.position + new Vector3(0, 0, 5);
		Game.Play("wait 1.6");
		Assert.Equal(0, Game.Count(Game.Play("tap " + Game.At(new Vector3(0, 0, 10)), "wait 0.1"), "sound shot"));
	}

	[Fact]
	public void SwipeTypeFiresOnAHeldFingerAndDualTypeOnTheFireButton()
	{
		Game.Mission(1, 1);
		// Under the swipe type the shot comes on the release after a held press, not on the press
		// itself.
		Assert.Equal(0, Game.Count(Game.Play("down " + Game.At(new Vector3(0, 0, 5))), "sound shot"));
		Assert.Equal(1, Game.Count(Game.Play("wait 0.1", "up"), "sound shot"));

		Tank tank = Game.Mission(1, 2);
		// Under the dual type a tap on the field does not fire; the tower pad aims and only the
		// fire button shoots.
		Assert.Equal(0, Game.Count(Game.Play("tap " + Game.At(new Vector3(0, 0, 5)), "wait 0.1"), "sound shot"));
		Game.Play("down " + TowerPad, "move 940 476", "wait 0.1", "up");
		Assert.Equal(new Libs.TankLibs().GetNormalAngel(20f / 32, 20f / 32), tank.tower.transform.eulerAngles.y, 1);
		Assert.Equal(1, Game.Count(Game.Play("tap " + FireButton), "sound shot"));
	}
}
