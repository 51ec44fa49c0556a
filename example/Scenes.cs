/*
 * Builds every scene of the build in code as trees of named GameObjects, so the game's scripts
 * find by name, tag or inspector field what they expect. Register hands the engine one builder
 * each for boot, menu and five levels, which run when a scene loads. The builders share small
 * helpers that make a child transform at a local position, attach a component, or add a collider
 * box, label or button group. Menu wires each screen script to the one menu camera, the select
 * script and its own button list; Level adds the runner, cameras, in-game menus, touch HUD and
 * track. startingScreen is read only when the menu builder runs.
 */
using UnityEngine;

/// <summary>
/// The scenes of the build, made in code where the engine would read its scene files: just the
/// objects, names, tags, layers and inspector fields that the scripts look up or are handed. No art.
/// Menu screens stand 250 units apart and in-game screens 50 apart, as the scripts place them.
/// </summary>
public static class Scenes
{
	/// <summary>The menu's starting screen, an inspector field of the menu scene.</summary>
	public static MenuSelect_Script.Screens startingScreen = MenuSelect_Script.Screens.main;

	/// <summary>
	/// Static, so every star display in every scene load shares the same two texture objects.
	/// </summary>
	static readonly Texture2D starOn = new Texture2D("starOn"), starOff = new Texture2D("starOff");
	/// <summary>
	/// buttonSize is the collider of every button; hurdleSize serves hurdles, the turn's entry and
	/// exit, and the checkpoint.
	/// </summary>
	static readonly Vector3 buttonSize = new Vector3(3, 1.5f, 1), hurdleSize = new Vector3(2, 2, 1);

	/// <summary>
	/// Scenes are added in the order boot, menu, level1 to level5; the level names start with
	/// "level", which Host.Frame checks after a load.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("boot", Boot);
		Engine.AddScene("menu", Menu);
		// Each level's track is as long as the distance the menu sets for it.
		int[] lengths = { 1000, 2500, 5000, 7500, 10000 };
		for (int i = 0; i < lengths.Length; i++)
		{
			// Copied into a local so each lambda keeps its own length: capturing i would read it
			// after the loop, at 5, past the array's end. level3 thus builds Level(5000).
			int length = lengths[i];
			Engine.AddScene("level" + (i + 1), () => Level(length));
		}
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent, or world
	/// coordinates when parent is null.
	/// </summary>
	static Transform Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent;
		t.localPosition = new Vector3(x, y, z);
		return t;
	}

	static T Add<T>(Transform t) where T : Component, new() { return t.gameObject.AddComponent<T>(); }

	static TextMesh Label(string name, Transform parent, float x = 0, float y = 0)
	{
		return Add<TextMesh>(Make(name, parent, x, y));
	}

	/// <summary>
	/// The size is in local units; the collider scales it by the object's lossy scale.
	/// </summary>
	static Transform Box(string name, Transform parent, float x, float y, float z, Vector3 size)
	{
		Transform t = Make(name, parent, x, y, z);
		Add<BoxCollider>(t).size = size;
		return t;
	}

	/// <summary>A button inside its own group, which the scripts scale while it is held.</summary>
	static Transform Button(Transform group, string name) { return Box(name, group, 0, 0, 0, buttonSize); }

	/// <summary>
	/// Button("Play", s, -16, 9) makes Play_grp at (-16, 9) in s, with Play at the group's origin.
	/// </summary>
	static Transform Button(string name, Transform parent, float x, float y)
	{
		return Button(Make(name + "_grp", parent, x, y), name);
	}

	/// <summary>Buttons in rows of five across the top of a screen.</summary>
	static Transform[] Buttons(Transform screen, params string[] names)
	{
		Transform[] list = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++)
			list[i] = Button(names[i], screen, -16 + 8 * (i % 5), 9 - 4 * (i / 5));
		return list;
	}

	static Camera Cam(string name, Transform parent, float x, float y, float z, float size)
	{
		Camera cam = Add<Camera>(Make(name, parent, x, y, z));
		cam.orthographicSize = size;
		return cam;
	}

	static void Boot()
	{
		// PluginManager's own Start keeps it across scene loads.
		Add<controller_script>(Make("controller"));
		Add<PluginManager>(Make("PluginManager"));
	}

	static void Menu()
	{
		// One camera for all ten screens: at z -10 with half-height 12 it sees the screen at the
		// origin.
		Camera cam = Cam("MenuCamera", null, 0, 0, -10, 12);
		Transform menu = Make("Menu");
		Add<AudioSource>(menu);
		MenuSelect_Script select = Add<MenuSelect_Script>(menu);
		select.startingScreen = startingScreen;
		// The order sets the MenuList indexes used below as s[0] to s[9]; LoadingScreen, s[8],
		// gets no script here.
		string[] names = { "MainScreen", "ProgressScreen", "RulesScreen", "StatsScreen", "StoreScreen", "RunnersScreen", "SettingsScreen", "ObjectiveScreen", "LoadingScreen", "TutorialScreen" };
		select.MenuList = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++)
			select.MenuList[i] = Make(names[i], menu, 0, -250 * i);
		Transform[] s = select.MenuList;

		MainScreen_Script main = Add<MainScreen_Script>(s[0]);
		main.cam = cam;
		main.menuSelectScript_H = select;
		main.buttonTlist = Buttons(s[0], "Play", "Store", "Objective", "Score", "Mute", "Facebook", "Rules", "Progress", "Twitter", "Home");
		// Only the group is renamed; the button inside stays "Mute", and the "ON" renderer hangs
		// under that group.
		main.buttonTlist[4].parent.name = "mute";
		Add<MeshRenderer>(Make("ON", main.buttonTlist[4].parent));

		ProgressScreen_Script progress = Add<ProgressScreen_Script>(s[1]);
		progress.cam = cam;
		progress.menuSelectScript_H = select;
		progress.buttonTlist = Buttons(s[1], "Back", "Next", "Previous");
		progress.ScrollingGroup = Make("Runners", s[1]);
		progress.starOn = starOn;
		progress.starOff = starOff;
		// The play buttons Levels returns are not part of this screen's button list.
		Levels(s[1]);
		KeyCounter(s[1]);

		CreditScreen_Script rules = Add<CreditScreen_Script>(s[2]);
		rules.cam = cam;
		rules.menuSelectScript_H = select;
		rules.buttonTlist = Buttons(s[2], "Back", "Tutorial");
		Add<Sctoll_Script>(Make("Panel", s[2]));

		StatsScreen_Script stats = Add<StatsScreen_Script>(s[3]);
		stats.cam = cam;
		stats.menuSelectScript_H = select;
		stats.buttonTlist = Buttons(s[3], "Back");
		stats.StatsTextList = new TextMesh[] { Label("GamesPlayed", s[3], 0, 2), Label("TotalDistance", s[3], 0, 0), Label("KeysCollected", s[3], 0, -2), Label("KeysToGo", s[3], 0, -4) };

		StoreScreen_Script store = Add<StoreScreen_Script>(s[4]);
		store.cam = cam;
		store.menuSelectScript_H = select;
		store.buttonTlist = Buttons(s[4], "Back", "IAP1", "IAP2", "IAP3", "IAP4", "IAP5", "IAP6");
		// Starts at 1 to skip Back; each offer's group gets a title and price label below its
		// button.
		for (int i = 1; i < store.buttonTlist.Length; i++)
		{
			Label("Title", store.buttonTlist[i].parent, 0, -1);
			Label("Prize", store.buttonTlist[i].parent, 0, -2);
		}
		Label("kyes", Make("CurrentKyes", s[4], 0, -8));

		RunnerScreen_Script runners = Add<RunnerScreen_Script>(s[5]);
		runners.cam = cam;
		runners.menuSelectScript_H = select;
		runners.buttonTlist = Buttons(s[5], "Back", "Next", "Previous");
		runners.ScrollingGroup = Make("Runners", s[5]);

		SettingsScreen_Script settings = Add<SettingsScreen_Script>(s[6]);
		settings.cam = cam;
		settings.menuSelectScript_H = select;
		settings.buttonTlist = Buttons(s[6], "Back", "SoundOn", "Mute", "Rules", "Credits");

		ObjectiveScreen_Script objective = Add<ObjectiveScreen_Script>(s[7]);
		objective.cam = cam;
		objective.menuSelectScript_H = select;
		objective.ScrollingGroup = Make("Runners", s[7]);
		objective.starOn = starOn;
		objective.starOff = starOff;
		// The objective screen's button list is assembled in index order: Back, Next, Previous,
		// the five level play buttons, UnlockRunner, then the three buy buttons, twelve in all.
		Transform[] top = Buttons(s[7], "Back", "Next", "Previous");
		Transform[] plays = Levels(s[7]);
		Transform unlock = Button("UnlockRunner", Make("bars", s[7], 500, 5), 0, 0);
		Transform powerups = Make("Powerups", s[7]);
		Transform[] buys = new Transform[3];
		string[] kinds = { "Magnet", "Giant", "DoubleLife" };
		for (int i = 0; i < 3; i++)
		{
			// Power-up groups stand at x 4, 10 and 16, y -10, each with its buy button at the
			// origin and count and price labels above and below.
			Transform group = Make(kinds[i], powerups, 4 + 6 * i, -10);
			buys[i] = Button(group, "Buy" + kinds[i]);
			Label("Count", group, 0, 1);
			Label("Price", group, 0, -1);
		}
		objective.buttonTlist = new Transform[] { top[0], top[1], top[2], plays[0], plays[1], plays[2], plays[3], plays[4], unlock, buys[0], buys[1], buys[2] };
		KeyCounter(s[7]);

		TutorialScript tutorial = Add<TutorialScript>(s[9]);
		tutorial.cam = cam;
		tutorial.menuSelectScript_H = select;
		tutorial.buttonTlist = Buttons(s[9], "Back");
		tutorial.scrollGroup = Make("Pages", s[9]);
		// The page count is TutorialScript's own screensCount; pages stand 15 apart along x.
		for (int i = 0; i < tutorial.screensCount; i++)
			Label("Page" + (i + 1), tutorial.scrollGroup, 15 * i, 0);
	}

	/// <summary>The five level groups with their stars, play and unlock faces; returns their play buttons.</summary>
	static Transform[] Levels(Transform screen)
	{
		Transform[] plays = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			// Level groups at x -16, -8, 0, 8, 16, y -5, each with three stars at x -1, 0, 1 above
			// it.
			Transform level = Make("Level" + (i + 1), screen, -16 + 8 * i, -5);
			for (int j = 1; j <= 3; j++)
				Add<MeshRenderer>(Make("star" + j, level, j - 2, 2));
			Transform play = Make("play", level);
			Transform visual = Make("Visual", play);
			Label("ButtonText", visual);
			Label("AmountText", Make("UnlockButton", visual));
			// The button is a child of "play", which thus serves as its group, beside "Visual" and
			// its two labels.
			plays[i] = Button(play, "PlayLevel" + (i + 1));
		}
		return plays;
	}

	static void KeyCounter(Transform screen)
	{
		// The path is Keys/Visual/keys, placed at (-16, -10) on the screen.
		Label("keys", Make("Visual", Make("Keys", screen, -16, -10)));
	}

	static void Level(int length)
	{
		Add<GameController_script>(Make("GameController"));
		Transform player = Make("player");
		Add<PlayerMovements>(player);
		Transform shadow = Make("shadow", player);
		Make("camViewPoint", shadow, 0, 2, 6);
		Make("camPointer", shadow, 0, 4, -7);
		// The tag is what StarCollection_Script checks when collecting keys, and
		// PlayerMovements.Start finds this box by the path "shadow/MainCollider", so both name and
		// nesting must stay.
		Box("MainCollider", shadow, 0, 1, 0, new Vector3(1, 2, 1)).gameObject.tag = "MainCollider";
		Add<CamController>(Cam("GameCamera", null, 0, 4, -7, 5).transform);
		Make("camHandle");
		// This cameraAction is the one Host.Frame hands over to one frame after a level loads.
		Add<cameraAction>(Cam("IntroCamera", null, 10, 5, -10, 5).transform);
		Transform all = Make("Scene01_all", Add<Scenemanager>(Make("Scenes")).transform);
		foreach (string rig in new string[] { "Turtle_Rig_Group", "Monkey_Rig", "Dog_rig", "Bunny_Rig_Grp", "Dino_rig" })
			Make(rig, all);
		InGameMenus();
		InputHud();
		Track(length);
	}

	static void InGameMenus()
	{
		Transform root = Make("Hud+Menu");
		Camera cam = Cam("MenuCamera", root, 0, -1000, -10, 15);
		Transform group = Make("MenuGroup", root);
		Add<AudioSource>(group);
		InGameMenuSelect_Script select = Add<InGameMenuSelect_Script>(group);
		// MenuList takes the screens in this order: Hud, Pause, Death, Win, 50 apart down y.
		Transform[] s = { Make("Hud", group), Make("Pause", group, 0, -50), Make("Death", group, 0, -100), Make("Win", group, 0, -150) };
		select.MenuList = s;

		Hud_Script hud = Add<Hud_Script>(s[0]);
		hud.cam = cam;
		hud.menuSelectScript_H = select;
		// Slot 0 is Pause; the loop fills slots 1 to 3 with kinds 0 to 2, so button i + 1 is
		// power-up i as PlayerMovements numbers them.
		hud.buttonTlist = new Transform[] { Button("Pause", s[0], -20, 12), null, null, null };
		string[] kinds = { "Magnet", "Giant", "DoubleLife" };
		for (int i = 0; i < 3; i++)
		{
			Transform group2 = Make(kinds[i] + "_grp", s[0], 20, 0);
			hud.buttonTlist[i + 1] = Button(group2, kinds[i]);
			Label("Count", group2, -3, 0);
			Transform timer = Make("Timer", group2, 0, -1);
			// The timer starts with zero width along x.
			timer.localScale = new Vector3(0, 1, 1);
			Add<MeshRenderer>(Make("TimerFrame", timer));
		}
		Transform plane = Make("Plane", Make("scoreHudGroup", s[0], 0, 12));
		Add<Animation>(plane);
		Label("Text", plane);
		Label("MainText", Make("starHudGroup", s[0], 10, 12)).text = "0";

		Pause_Script pause = Add<Pause_Script>(s[1]);
		pause.cam = cam;
		pause.menuSelectScript_H = select;
		pause.buttonTlist = new Transform[] { Button("Resume", s[1], -4, 0), Button("MainMenu", s[1], 4, 0) };

		EndScreen(s[2], cam, select);
		EndScreen(s[3], cam, select);

		Transform menus = Make("Menus", null, -3000);
		Add<Menu_Script>(menus);
		Make("PauseMenu", menus);
		Make("DeathMenu", menus);
		Make("Hud", menus);
	}

	/// <summary>The death and win screens: the same script and layout.</summary>
	static void EndScreen(Transform s, Camera cam, InGameMenuSelect_Script select)
	{
		DeathScreen_Script end = Add<DeathScreen_Script>(s);
		end.cam = cam;
		end.menuSelectScript_H = select;
		end.starOn = starOn;
		end.starOff = starOff;
		end.TextTlist = new TextMesh[] { Label("Title", s, 0, 10), Label("Distance", s, 0, 7), Label("Keys", s, 0, 5) };
		// The title shows the screen's own name, "Death" or "Win".
		end.TextTlist[0].text = s.name;
		Transform bg = Make("BG_gui", s);
		Add<MeshRenderer>(Make("BG2", bg));
		Add<MeshRenderer>(Make("BG3", bg));
		Transform stars = Make("StarGroup", s, 0, 1);
		for (int j = 1; j <= 3; j++)
			Add<MeshRenderer>(Make("star" + j, stars, 2 * j - 4, 0));
		Make("Stars", s, 0, 2);
		// Button order: Restart, Main, PostFacebook, PostTwitter; each share button sits in its
		// own group.
		end.buttonTlist = new Transform[] { Button("Restart", s, -8, -8), Button("Main", s, 8, -8),
			Button(Make("facebook", s, -2.2f, -3), "PostFacebook"), Button(Make("Twitter", s, 2.2f, -3), "PostTwitter") };
	}

	/// <summary>Input_Script's touch buttons, on layer 11 before their own camera.</summary>
	static void InputHud()
	{
		// The HUD camera and group share the point (1000, -2000), so the buttons' local offsets,
		// down to y -12, fall within its half-height of 15.
		Cam("HUD_Camera", null, 1000, -2000, -10, 15);
		Transform hud = Make("HUD_Main_Group", null, 1000, -2000);
		Add<Input_Script>(hud);
		Transform controls = Make("Controls_Group", hud);
		Transform leftRight = Make("LeftRight_Group", controls);
		Transform[] buttons = { Box("Jump_Button", controls, 20, -12, 0, buttonSize), Box("Left_Button", leftRight, -20, -12, 0, buttonSize),
			Box("Right_Button", leftRight, -15, -12, 0, buttonSize), Box("CharSwitch_Button", controls, 0, -12, 0, buttonSize), Box("Pause_Button", hud, -20, 6, 0, buttonSize) };
		foreach (Transform b in buttons)
			b.gameObject.layer = 11;
	}

	/// <summary>
	/// A straight track along z: key points 2 apart beyond the level's length, one hurdle of each
	/// kind, a left turn, a checkpoint and a KeyManager.
	/// </summary>
	static void Track(int length)
	{
		Transform track = Make("Track");
		Transform prefabs = Make("Prefabs");
		// Inactive, so the key and trail prefabs made under it take no part in the scene.
		prefabs.gameObject.SetActive(false);

		KeyGenerator_Script keys = Add<KeyGenerator_Script>(Make("KeyGenerator", track, 0, 1));
		keys.startIndexList = new int[] { 0, 2, 4 };
		keys.KeyPrefab = KeyPrefab("Key", KeyType.Normal, prefabs);
		keys.GoldKeyPrefab = KeyPrefab("GoldKey", KeyType.Gold, prefabs);
		// Integer division: a 1000 track gets 600 points, named "1" to "600", at z 2 to 1200,
		// beyond the run's length; each turns i degrees about y.
		for (int i = 1; i <= length / 2 + 100; i++)
			Make(i + "", keys.transform, 0, 0, 2 * i).localRotation = Quaternion.Euler(0, i, 0);

		// Hurdles stand 7 apart from z 12 to 47, each a group with its collider at y 1.
		Hurdle(track, "Hurdle_Jump", 12, CollistionDetaction_script.HurdleTypes.Jump);
		Hurdle(track, "Hurdle_Slide", 19, CollistionDetaction_script.HurdleTypes.slide);
		Hurdle(track, "Hurdle_SlideOrJump", 26, CollistionDetaction_script.HurdleTypes.slideAndJump);
		Hurdle(track, "sandtrap", 33, CollistionDetaction_script.HurdleTypes.Jump);
		Transform net = Hurdle(track, "Net", 40, CollistionDetaction_script.HurdleTypes.Jump);
		// The tag and Animation go on the Net group Hurdle returns, not on its collider box.
		net.gameObject.tag = "net";
		Add<Animation>(net);
		Hurdle(track, "Hurdle_Deadly", 47, CollistionDetaction_script.HurdleTypes.DeathOnCollision);

		// Entry at z 60, corner at 63, exit at 66, all within the turn's group.
		Transform turn = Make("LeftTurn", track, 0, 0, 60);
		Add<LeftTurnCollider_script>(Box("Entry", turn, 0, 1, 0, hurdleSize));
		Add<DirectionsChanged>(Box("Corner", turn, 0, 1.8f, 3, new Vector3(2, 0.4f, 2)));
		Add<LeftTurnCollider_Exit>(Box("Exit", turn, 0, 1, 6, hurdleSize));

		// Checkpoint at z 150, KeyManager group at z 300.
		Add<CPScript>(Box("CP_1", track, 0, 1, 150, hurdleSize));
		Add<KeyManager>(Make("KeyManager", Make("KeyManager_Group", track, 0, 0, 300)));

		TrailSpawnerScript trail = Add<TrailSpawnerScript>(Make("TrailSpawner", null, -500));
		trail.sphere = Add<deleteDelayed>(Make("TrailKey", prefabs)).transform;
		trail.checkpoint = Make("TrailCheckpoint", prefabs);
		trail.keyGroup = Make("TrailKeys");
		trail.checkpointGroup = Make("TrailCheckpoints");
	}

	/// <summary>
	/// keyPasses and StarCollection_Script must share the collider object, since
	/// StarCollection_Script reads keyPasses from its own object; the magnet in PlayerMovements
	/// moves the collider's parent, this prefab root.
	/// </summary>
	static Transform KeyPrefab(string name, KeyType type, Transform prefabs)
	{
		Transform key = Make(name, prefabs);
		Transform collider = Box("Collider", key, 0, 0, 0, Vector3.one);
		Add<keyPasses>(collider);
		Add<StarCollection_Script>(collider).keyType = type;
		return key;
	}

	/// <summary>
	/// Returns the group at z rather than the collider box, so callers tag or animate the group.
	/// </summary>
	static Transform Hurdle(Transform track, string name, float z, CollistionDetaction_script.HurdleTypes type)
	{
		Transform group = Make(name, track, 0, 0, z);
		Add<CollistionDetaction_script>(Box("Hurdle", group, 0, 1, 0, hurdleSize)).type = type;
		return group;
	}
}
