using UnityEngine;

/// <summary>
/// The host's part: builds scene 0 (menu) and scenes 1-45 (missions, one layout) in code, with
/// blank placeholder art named after its role and only the objects and fields the scripts read.
/// </summary>
public static class Scenes
{
	public static void Build(int level)
	{
		Common();
		if (level == 0)
			Menu();
		else
			Mission();
		// Last, so its overlay draws over the scene's own GUI.
		Loading loading = Make("Loading", Vector3.zero).AddComponent<Loading>();
		loading.LoadingTexture = Tex("LoadingBackground");
		loading.LoadingAnim = Tex("LoadingSpinner");
		loading.TextStyle = new GUIStyle();
	}

	static Texture2D Tex(string name) { return new Texture2D { name = name }; }

	static Texture2D[] Texs(string name, int count)
	{
		Texture2D[] list = new Texture2D[count];
		for (int i = 0; i < count; i++)
			list[i] = Tex(name + i);
		return list;
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
			go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	static Collider Box(GameObject go, Vector3 size, bool trigger = false)
	{
		Collider c = go.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	static GameObject Prefab(GameObject go)
	{
		go.active = false;
		return go;
	}

	static void Common()
	{
		GameObject cam = Make("Main Camera", new Vector3(0, 50, 0), null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<Animation>();

		AudioController audio = Make("AudioController", Vector3.zero).AddComponent<AudioController>();
		audio.Clips = new AudioClip[5];
		string[] clips = { "fon", "shot", "boom", "slice", "click" };
		for (int i = 0; i < 5; i++)
			audio.Clips[i] = new AudioClip { name = clips[i], length = i == 0 ? 60 : 0.5f };
		audio.AudioPref = Prefab(Make("AudioPref", Vector3.zero));
		audio.AudioPref.AddComponent<AudioSource>();
		audio.AudioPref.AddComponent<DestroyAudio>();

		Score score = Make("Score", Vector3.zero).AddComponent<Score>();
		score.LevelTime = new int[45];
		for (int i = 0; i < 45; i++)
			score.LevelTime[i] = 60;

		SharedGUI shared = Make("SharedGUI", Vector3.zero).AddComponent<SharedGUI>();
		shared.ShellNum = new ShellCount { GunPresent = new[] { true, false, false, false }, count = new[] { -1, 0, 0, 0 } };
		shared.GunIcon = new Icons[4];
		for (int i = 0; i < 4; i++)
			shared.GunIcon[i] = new Icons { icon = Texs("Gun" + i + "Icon", 3) };
		shared.Pause = Tex("Pause");
		shared.CountStyle = new GUIStyle();
		shared.TextStyle = new GUIStyle();
		shared.TextStyleLarge = new GUIStyle();
		shared.MainButtons = Texs("MainButton", 5);
		shared.ReloadTxt = Tex("Reload");
	}

	static void Menu()
	{
		Menu_gui menu = Make("Menu", Vector3.zero).AddComponent<Menu_gui>();
		menu.LevelScreens = Texs("LevelScreen", 45);
		menu.GunPrice = new[] { 500, 700, 900 };
		menu.gunIcons = new Menu_gui.GunIcon[4];
		for (int i = 0; i < 4; i++)
			menu.gunIcons[i] = new Menu_gui.GunIcon { icon = Texs("Cell" + i + "Icon", 2) };
		menu.empty = Tex("Empty");
		menu.tankTxt = Texs("Tank", 3);
		menu.ActiveTankTxt = Texs("ActiveTank", 3);
		menu.MoreGames = Texs("MoreGames", 2);
		menu.Textures = Texs("MenuBackground", 2);
		menu.SmallStyle = new GUIStyle();
		menu.Titles = Tex("Titles");
		menu.Border = Tex("Border");
		menu.HelpScreen = Texs("HelpScreen", 5);
		menu.HelpDot = Texs("HelpDot", 2);
	}

	static void Mission()
	{
		SharedObjects objs = Make("SharedObjects", Vector3.zero).AddComponent<SharedObjects>();
		objs.BaseShell = Shell("BaseShell", true);
		objs.RocketShell = Shell("RocketShell", false);
		objs.OneShotShell = Shell("OneShotShell", false);
		objs.AirStrikeShell = Shell("AirStrikeShell", false);
		objs.TankExplosion_pref = Prefab(Make("TankExplosion", Vector3.zero));
		objs.BaseShell_Explosion = Prefab(Make("ShellExplosion", Vector3.zero));
		objs.ExpolosionWithWave = Prefab(Make("ExplosionWithWave", Vector3.zero));
		objs.BarelExplosion = Prefab(Make("BarrelExplosion", Vector3.zero));
		objs.ParticleWood = Prefab(Make("ParticleWood", Vector3.zero));
		objs.Wood = Prefab(Make("Wood", Vector3.zero));
		objs.Wood.AddComponent<Wood>();
		objs.Tanks = new Transform[3];
		for (int i = 0; i < 3; i++)
			objs.Tanks[i] = PlayerTank(i).transform;
		objs.mines = new[] { new Material { name = "MineOff" }, new Material { name = "MineOn" } };
		objs.ArmorMaterials = new[] { new Material { name = "Armor0" }, new Material { name = "Armor1" } };
		objs.LineColors = new[] { new Color(1, 1, 1), new Color(0, 1, 0) };
		objs.LineMaterial = new Material { name = "Line" };
		objs.health = new[] { Tex("Shield"), Tex("ShieldLost") };
		objs.ARMOR_LIVE = new[] { 30, 45 };
		objs.Speed = new float[] { 10, 8, 6 };
		objs.AirPlane = Prefab(Make("AirPlane", Vector3.zero));
		objs.AirPlane.AddComponent<Renderer>();
		objs.AirPlane.AddComponent<AirPlane>();
		Make("Pricil", Vector3.zero, objs.AirPlane.transform);
		objs.SpeedBotShell = new float[45];
		objs.RateBotShell = new float[45];
		for (int i = 0; i < 45; i++)
		{
			objs.SpeedBotShell[i] = 15 + i * 0.3f;
			objs.RateBotShell[i] = 6 - i * 0.1f;
		}

		Libs libs = Make("Libs", Vector3.zero).AddComponent<Libs>();
		libs.StartTankPosition = Make("StartTankPosition", new Vector3(0, 0, -15)).transform;
		GameObject strike = Make("AirStrike", new Vector3(0, 20, 0));
		for (int i = 0; i < 4; i++)
			Make("AirStrikePoint" + i, new Vector3(i % 2 * 4 - 2, 20, i / 2 * 4 - 2), strike.transform);

		Control control = Make("Control", Vector3.zero).AddComponent<Control>();
		control.JoystickFon = Pad("MovePadBackground", new Rect(40, 40, 128, 128)).guiTexture;
		control.joys = Pad("MovePad", new Rect(72, 72, 64, 64)).AddComponent<Joystick>();
		control.JoystickFonTower = Pad("TowerPadBackground", new Rect(856, 40, 128, 128)).guiTexture;
		control.joysTower = Pad("TowerPad", new Rect(888, 72, 64, 64)).AddComponent<Joystick>();
		control.Fire = Pad("Fire", new Rect(0, 0, 64, 64)).guiTexture;

		Make("Bot_Libs", Vector3.zero).AddComponent<Bot_Libs>();
		Make("AirPlanePoint", new Vector3(-60, 10, 40), null, "AirPlanePoint");
		Make("AirPlanePoint", new Vector3(60, 10, -40), null, "AirPlanePoint");

		Bonuses bonuses = Make("Bonuses", Vector3.zero).AddComponent<Bonuses>();
		bonuses.LevelBonus = new Bonus[45];
		for (int i = 0; i < 45; i++)
			bonuses.LevelBonus[i] = new Bonus { OverallChance = 50, ArmorChance = new[] { 20, 40, 60, 70, 90, 100 } };
		bonuses.Armor = new[] { Pickup("Ammo1", 1), Pickup("Ammo2", 2), Pickup("Ammo3", 3), MineItem(), Pickup("Health", 4), Pickup("ArmorBonus", 5) };

		Make("LevelGui", Vector3.zero).AddComponent<LevelGui>();

		Box(Make("Ground", new Vector3(0, -0.5f, 0)), new Vector3(100, 1, 60));
		Box(Make("Wall", new Vector3(0, 2, 28), null, "barier"), new Vector3(94, 4, 2));
		Box(Make("Wall", new Vector3(0, 2, -28), null, "barier"), new Vector3(94, 4, 2));
		Box(Make("Wall", new Vector3(46, 2, 0), null, "barier"), new Vector3(2, 4, 58));
		Box(Make("Wall", new Vector3(-46, 2, 0), null, "barier"), new Vector3(2, 4, 58));
		Bot(new Vector3(-30, 1.25f, 15));
		Bot(new Vector3(0, 1.25f, 20));
		Bot(new Vector3(30, 1.25f, 15));
		Box(Make("Box", new Vector3(15, 1.25f, -5)), new Vector3(2, 2, 2));
		Box(Make("Barrel", new Vector3(-15, 1.25f, -5)), new Vector3(2, 2, 2));
		Artillery artillery = Make("Artillery", new Vector3(-40, 1.25f, -20)).AddComponent<Artillery>();
		artillery.Pricil = Make("Pricil", new Vector3(-38, 1.25f, -20), artillery.transform);
		Box(Make("Tower", new Vector3(35, 2, -20)), new Vector3(6, 3, 6), true).gameObject.AddComponent<Tower>();
	}

	static GameObject Pad(string name, Rect inset)
	{
		GUITexture pad = Make(name, Vector3.zero).AddComponent<GUITexture>();
		pad.pixelInset = inset;
		pad.texture = Tex(name);
		return pad.gameObject;
	}

	static GameObject Shell(string name, bool trail)
	{
		GameObject shell = Make(name, Vector3.zero);
		shell.AddComponent<Rigidbody>();
		Box(shell, Vector3.one);
		shell.AddComponent<Renderer>();
		if (trail)
			shell.AddComponent<TrailRenderer>().time = 0.5f;
		shell.AddComponent<MoveSnaryad>();
		return Prefab(shell);
	}

	static GameObject PlayerTank(int type)
	{
		GameObject root = Make("Tank" + type, Vector3.zero, null, "userTank");
		Box(root, new Vector3(3, 2, 3));
		Tank tank = root.AddComponent<Tank>();
		tank.TankType = type;
		tank.body = Make("Body", Vector3.zero, root.transform);
		tank.tower = Make("Tower", Vector3.zero, root.transform);
		tank.obj_Start4Pulya = Make("Muzzle", new Vector3(3, 0, 0), tank.tower.transform);
		tank.Arrow = Make("Arrow", Vector3.zero, root.transform);
		tank.Armor = Make("Armor", Vector3.zero, root.transform);
		tank.Armor.AddComponent<Renderer>();
		return Prefab(root);
	}

	static void Bot(Vector3 position)
	{
		GameObject root = Make("Bot", position, null, "bot");
		Box(root, new Vector3(3, 2, 3));
		Bots bot = root.AddComponent<Bots>();
		bot.obj_puha = Make("Turret", position, root.transform);
		bot.obj_Start4Pulya = Make("Muzzle", position + new Vector3(3, 0, 0), bot.obj_puha.transform);
		bot.obj_body = Make("Body", position, root.transform);
		bot.em_smoke = Make("Smoke", position, root.transform).AddComponent<ParticleEmitter>();
		bot.em_flame = Make("Flame", position, root.transform).AddComponent<ParticleEmitter>();
	}

	/// <summary>Lies low (y 0 to 1 at the drop height) so the tank's level ray passes over it and the tank drives onto it.</summary>
	static GameObject Pickup(string name, int type)
	{
		GameObject item = Make(name, Vector3.zero);
		item.AddComponent<Renderer>();
		Box(item, new Vector3(2, 1, 2), true).center = new Vector3(0, -0.75f, 0);
		item.AddComponent<RotateBox>().BonusType = type;
		return Prefab(item);
	}

	static GameObject MineItem()
	{
		GameObject item = Make("MineItem", Vector3.zero);
		item.AddComponent<Renderer>();
		Box(item, new Vector3(2, 1, 2), true);
		item.AddComponent<Mine>();
		return Prefab(item);
	}
}
