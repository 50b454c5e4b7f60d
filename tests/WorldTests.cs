/*
 * Checks behaviour in the world around the player: shell flight and ricochet, breakable props, bot
 * movement and death, artillery, bombers, pickups, sound options and the tower's collision output.
 * Flying collects shells by their MoveSnaryad component, and Drop forces the bonus table so that
 * one chosen item falls at a given point. Spawned objects are found by their clone names, such as
 * "ShellExplosion(Clone)".
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Shells are searched among objects tagged "Untagged"; a shell whose renderer is turned off is
	/// not counted as flying.
	/// </summary>
	static List<MoveSnaryad> Flying()
	{
		List<MoveSnaryad> shells = new List<MoveSnaryad>();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Untagged"))
			if (go.GetComponent<MoveSnaryad>() != null && go.renderer.enabled)
				shells.Add(go.GetComponent<MoveSnaryad>());
		return shells;
	}

	/// <summary>
	/// Sets every entry from item onward to 100 in a table with no earlier weight, so item is the
	/// first entry to reach the roll; for item 3 the table is 0 0 0 100 100 100. One frame is
	/// played so the pickup exists before it is looked up.
	/// </summary>
	static GameObject Drop(int item, Vector3 position)
	{
		Bonuses._this.LevelBonus[0] = new Bonus { OverallChance = 100, ArmorChance = new int[6] };
		for (int i = item; i < 6; i++)
			Bonuses._this.LevelBonus[0].ArmorChance[i] = 100;
		new Bonuses.GetBonus().GetCurrentBonus(1, position);
		Game.Play("wait 0.02");
		return GameObject.FindWithTag("bonus");
	}

	[Fact]
	public void ShellBouncesOnceOffTheBorderAndStopsWithAnExplosionAndBoom()
	{
		Tank tank = Game.Mission(1);
		// Shot at (20, 0, -5): after 1.8 s one shell is still flying with its direction turned
		// toward negative x and positive z, and there is no boom yet. Within 3 more seconds it
		// ends beyond z = 25 with exactly one boom.
		string output = Game.Play("tap " + Game.At(new Vector3(20, 0, -5)), "wait 1.8");
		MoveSnaryad shell = Assert.Single(Flying());
		Assert.True(shell.direction.x < 0 && shell.direction.z > 0);
		Assert.DoesNotContain("sound boom", output);
		output = Game.Play("wait 3");
		Assert.Empty(Flying());
		Assert.Equal(1, Game.Count(output, "sound boom"));
		Assert.True(GameObject.Find("ShellExplosion(Clone)").transform.position.z > 25);
	}

	[Fact]
	public void ShellSmashesTheBoxIntoWoodThatShakesTheCameraAndBlowsUpTheBarrel()
	{
		Game.Mission(1);
		// A shot at the box replaces it with wood pieces and particles; the camera animation
		// plays, and the wood is gone 1.5 s later.
		Game.Play("tap " + Game.At(new Vector3(15, 0, -5)), "wait 0.7");
		Assert.Null(GameObject.Find("Box"));
		Assert.NotNull(GameObject.Find("Wood(Clone)"));
		Assert.NotNull(GameObject.Find("ParticleWood(Clone)"));
		Assert.Contains("animation Main Camera", Game.Play("wait 1.5"));
		Assert.Null(GameObject.Find("Wood(Clone)"));
		// The barrel's explosion spawns at the barrel's x and z, at y = -3.75.
		Game.Play("tap " + Game.At(new Vector3(-15, 0, -5)), "wait 0.7");
		Assert.Null(GameObject.Find("Barrel"));
		Assert.Equal(new Vector3(-15, -3.75f, -5), GameObject.Find("BarrelExplosion(Clone)").transform.position);
	}

	[Fact]
	public void BotsWanderInsideTheWallsFireWhenInLineAndSmokeBurnAndDie()
	{
		// Plays 10 s in 0.1 s steps, checking that every bot stays within |x| < 45 and |z| < 27;
		// each bot must end more than 2 units from its start, and the tank must have been hit.
		Tank tank = Game.Mission(1, 0, 2, null, false);
		Vector3[] start = { new Vector3(-30, 1.25f, 15), new Vector3(0, 1.25f, 20), new Vector3(30, 1.25f, 15) };
		for (int i = 0; i < 100; i++)
		{
			Game.Play("wait 0.1");
			foreach (GameObject bot in GameObject.FindGameObjectsWithTag("bot"))
				Assert.True(System.Math.Abs(bot.transform.position.x) < 45 && System.Math.Abs(bot.transform.position.z) < 27);
		}
		GameObject[] bots = GameObject.FindGameObjectsWithTag("bot");
		for (int i = 0; i < 3; i++)
			Assert.True(Vector3.Distance(start[i], bots[i].transform.position) > 2);
		Assert.True(tank.Health < 30);
		MoveSnaryad shell = Flying().Find(s => s.ShellFromBot);
		Vector3 from = shell.transform.position;
		Game.Play("wait 0.02");
		// A bot shell moves 15 units per second, so it covers 0.3 units over one 0.02 s frame.
		Assert.Equal(15 * 0.02f, Vector3.Distance(from, shell.transform.position), 3);

		Bonuses._this.LevelBonus[0].OverallChance = 100;
		Bots target = bots[0].GetComponent<Bots>();
		// With TankType 1 the bot takes three hits: the first starts smoke, the second swaps smoke
		// for flame, and the third destroys it, counts a kill, drops a bonus and spawns an
		// explosion.
		target.TankType = 1;
		target.ChangeHealth(0, 0);
		Assert.True(target.em_smoke.emit);
		target.ChangeHealth(0, 0);
		Assert.False(target.em_smoke.emit);
		Assert.True(target.em_flame.emit);
		target.ChangeHealth(0, 0);
		Game.Play("wait 0.02");
		Assert.True(target == null);
		Assert.Equal(1, new Score.myScore().Kills);
		Assert.Equal(2, new Bot_Libs.BotsObj().BotCount);
		Assert.NotNull(GameObject.FindWithTag("bonus"));
		Assert.NotNull(GameObject.Find("TankExplosion(Clone)"));
	}

	[Fact]
	public void ArtilleryFiresEveryTwoSecondsOnlyWhileItsRayMeetsTheTank()
	{
		Tank tank = Game.Mission(1, 0, 2);
		// Artillery stays silent while the tank is out of its line; from (-28, 1.25, -20), one
		// shell is in flight after 4.1 s and health falls to 18.
		Game.Play("wait 3");
		Assert.Empty(Flying());
		tank.transform.position = new Vector3(-28, 1.25f, -20);
		Game.Play("wait 4.1");
		Assert.Single(Flying());
		Assert.Equal(18, tank.Health);
		// At z = -10 the ray no longer meets the tank, so 6 s pass with no shell and no further
		// damage.
		tank.transform.position = new Vector3(-28, 1.25f, -10);
		Game.Play("wait 6");
		Assert.Empty(Flying());
		Assert.Equal(18, tank.Health);
	}

	[Fact]
	public void BombersComeFromMissionThirtyFiveDropOneBombAndLeave()
	{
		// Mission 34 brings no plane within 61 s, while mission 35 brings one within 60 s, first
		// seen beyond x = -55.
		Game.Mission(34, 0, 2);
		Game.Play("wait 61");
		Assert.Null(GameObject.Find("AirPlane(Clone)"));

		Tank tank = Game.Mission(35, 0, 2);
		GameObject plane = null;
		for (int i = 0; i < 600 && plane == null; i++)
		{
			Game.Play("wait 0.1");
			plane = GameObject.Find("AirPlane(Clone)");
		}
		Assert.NotNull(plane);
		Assert.True(plane.transform.position.x < -55);
		// Within 6 s the plane has left, and its one bomb has cut health to 24.
		Game.Play("wait 6");
		Assert.True(plane == null);
		Assert.Equal(24, tank.Health);
	}

	[Fact]
	public void PickupsGiveAmmoHealthAndArmourAndTheMineBlinksThenExplodes()
	{
		// Pickups dropped on the tank: item 1 adds one one-shot round, item 4 raises health to 36
		// both on the tank and in TankHealth, and item 5 restores the armour with material Armor0
		// and status 0.
		Tank tank = Game.Mission(1, 0, 0, () => PlayerPrefs.SetInt("TankType", 0));
		SharedGUI.myGUI gui = new SharedGUI.myGUI();
		Drop(1, tank.transform.position);
		Game.Play("wait 0.1");
		Assert.Equal(1, gui.GetGunNumber(2));
		Assert.True(gui.GetGunStatus(2));
		Assert.Equal(1, PlayerPrefs.GetInt("OneShotCount0"));
		Drop(4, tank.transform.position);
		Game.Play("wait 0.1");
		Assert.Equal(36, tank.Health);
		Assert.Equal(36, new Libs.TankLibs().TankHealth);
		Drop(5, tank.transform.position);
		Game.Play("wait 0.1");
		Assert.True(tank.Armor.active);
		Assert.Equal("Armor0", tank.Armor.renderer.material.name);
		Assert.Equal(0, new SharedObjects.Objs().GetArmorStatus());

		// The mine lies at y = 0 and switches its material from MineOn to MineOff within 0.6 s;
		// driving onto it booms, removes it and cuts the armour to 20.
		GameObject mine = Drop(3, tank.transform.position + new Vector3(10, 0, 0));
		Assert.Equal("Mine", mine.name);
		Assert.Equal(0, mine.transform.position.y);
		Game.Play("wait 0.1");
		Assert.Equal("MineOn", mine.renderer.material.name);
		Game.Play("wait 0.5");
		Assert.Equal("MineOff", mine.renderer.material.name);
		tank.transform.position = mine.transform.position + new Vector3(0, 1.25f, 0);
		Assert.Contains("sound boom", Game.Play("wait 0.1"));
		Assert.True(mine == null);
		Assert.Equal(20, new SharedObjects.Objs().GetArmorHealth());

		// The ammo box bobs between 1.15 and 1.35 in height and turns, then disappears within 3 s.
		GameObject ammo = Drop(0, new Vector3(-20, 1.25f, -20));
		float y = ammo.transform.position.y;
		Quaternion turn = ammo.transform.rotation;
		Game.Play("wait 0.3");
		Assert.NotEqual(y, ammo.transform.position.y);
		Assert.InRange(ammo.transform.position.y, 1.15f, 1.35f);
		Assert.NotEqual(turn.y, ammo.transform.rotation.y);
		Game.Play("wait 2.7");
		Assert.True(ammo == null);
	}

	[Fact]
	public void MusicAndSoundsFollowTheOptionsAndSoundObjectsRemoveThemselves()
	{
		Game.New();
		Engine.LoadScene(1);
		// With default options, the background loop plays at volume 0.2, and the AudioPref clone
		// made by a shot is gone within 0.6 s.
		Assert.Contains("sound fon loop volume 0.2", Game.Play("wait 4.1"));
		Game.Play("tap " + Game.At(new Vector3(0, 0, 0)));
		Assert.NotNull(GameObject.Find("AudioPref(Clone)"));
		Game.Play("wait 0.6");
		Assert.Null(GameObject.Find("AudioPref(Clone)"));

		Game.New();
		// Music and SoundEf set to 1 silence every sound line, and no AudioPref clone remains.
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("SoundEf", 1);
		Engine.LoadScene(1);
		string output = Game.Play("wait 4.1", "tap " + Game.At(new Vector3(0, 0, 0)), "wait 3");
		Assert.DoesNotContain("sound", output);
		Assert.Null(GameObject.Find("AudioPref(Clone)"));
	}

	[Fact]
	public void TowerPrintsCollisionEachFrameWhileSomethingStaysInIt()
	{
		Tank tank = Game.Mission(1);
		Assert.DoesNotContain("Collision", Game.Play("wait 0.1"));
		tank.transform.position = new Vector3(35, 1.25f, -20);
		// Parked at (35, 1.25, -20), the tank prints five Collision lines during a 0.1 s wait;
		// back at (0, 1.25, -15), none appear.
		Assert.Equal(5, Game.Count(Game.Play("wait 0.1"), "Collision"));
		tank.transform.position = new Vector3(0, 1.25f, -15);
		Assert.DoesNotContain("Collision", Game.Play("wait 0.1"));
	}
}
