// The game's scenes as the engine would load them from its scene files: just the objects that the
// scripts find by name or are handed in their fields. Art is a blank placeholder (a clip or a
// material is a name).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>The build list: levelN is build index N.</summary>
	public static readonly string[] buildList = {
		"tutorial", "level1", "level2", "level3", "level4", "level5", "level6", "level7", "level8", "level9", "level10",
		"level11", "level12", "level13", "level14", "level15", "level16", "level17", "level18", "level19", "level20",
		"mainMenu", "splash", "loading", "challenge", "levelWEB" };

	/// <summary>What a slider or toggle calls when the player changes it, as its scene wires it.</summary>
	public static readonly Dictionary<string, string[]> onChange = new Dictionary<string, string[]> {
		{ "volumeSlider", new[] { "setValueSlider", "audioChanged" } },
		{ "joystickToggle", new[] { "toggleJoy" } } };

	public static void Register()
	{
		// Build indices come from positions in buildList: tutorial is 0, level1 to level20 are 1
		// to 20, mainMenu is 21, splash is 22, loading is 23, challenge is 24 and levelWEB is 25.
		Engine.levels = buildList;
		// Clearing first means a second Register leaves no builder from an earlier list.
		Engine.builders.Clear();
		// Every name first gets the shared Level layout; the next four lines replace it for
		// splash, loading, mainMenu, tutorial and challenge, so only level1 to level20 and
		// levelWEB keep it.
		foreach (string level in buildList)
			Engine.builders[level] = Level;
		Engine.builders["splash"] = Splash;
		Engine.builders["loading"] = () => { Managers(); Obj("Loading", typeof(Loading)); };
		Engine.builders["mainMenu"] = MainMenu;
		Engine.builders["tutorial"] = Tutorial;
		Engine.builders["challenge"] = Challenge;
	}

	/// <summary>
	/// This overload gives a root object at the default position with one component of each listed
	/// type.
	/// </summary>
	static GameObject Obj(string name, params Type[] types) { return new GameObject(name, types); }

	/// <summary>
	/// The position is set first and the parent second.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, Transform parent, params Type[] types)
	{
		GameObject g = new GameObject(name, types);
		g.transform.position = position;
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// It makes a one-component object at the origin and returns that component, so a caller can
	/// set its fields in the same statement.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component { return Obj(name, Vector3.zero, parent, typeof(T)).GetComponent<T>(); }

	static void Panels(params string[] names)
	{
		foreach (string name in names)
			Obj(name, typeof(UIPanel), typeof(Animation));
	}

	static void Widgets<T>(params string[] names) where T : Component
	{
		foreach (string name in names)
			Add<T>(name);
	}

	/// <summary>
	/// The object is built at the origin, then Engine.Prefab takes it and its children out of the
	/// scene, so it is never woken or updated and is only copied.
	/// </summary>
	static GameObject Prefab(string name, params Type[] types) { return Engine.Prefab(Obj(name, Vector3.zero, null, types)); }

	/// <summary>First in every scene, as their comments expect.</summary>
	static void Managers()
	{
		// The clips are placeholder objects that carry only a name, handed to the manager through
		// its fields.
		MusicManager music = Obj("MusicManager", typeof(MusicManager)).GetComponent<MusicManager>();
		music.MenuMusic = new AudioClip("menu music");
		music.level1to5 = new AudioClip("levels 1-5 music");
		music.level6to10 = new AudioClip("levels 6-10 music");
		music.challenge = new AudioClip("challenge music");
		Obj("TrophyManager", typeof(TrophyManager));
	}

	static void Splash()
	{
		Managers();
		Add<UISprite>("Sprite");
		// The splash script is told to go on to mainMenu.
		Add<splashScreenCustom>("splash").levelToLoad = "mainMenu";
	}

	static void MainMenu()
	{
		Managers();
		Obj("MenuController", typeof(nGui_MenuController), typeof(playerPrefabsInitializer));
		Panels("Panel Tutorial", "Panel level 1-10");
		// Twenty buttons, level1 to level20. Each has six star sprites as children, and those
		// children carry the same names in every button, so a script reaches a button's stars only
		// through its fields.
		for (int i = 1; i <= 20; i++)
		{
			testNGUI button = Obj("level" + i, typeof(testNGUI), typeof(UIButton)).GetComponent<testNGUI>();
			button.thebutton = button.GetComponent<UIButton>();
			button.star1 = Add<UISprite>("star1", button.transform);
			button.star2 = Add<UISprite>("star2", button.transform);
			button.star3 = Add<UISprite>("star3", button.transform);
			button.emptystar1 = Add<UISprite>("emptystar1", button.transform);
			button.emptystar2 = Add<UISprite>("emptystar2", button.transform);
			button.emptystar3 = Add<UISprite>("emptystar3", button.transform);
		}
		// The bound is inclusive, giving eleven sprites, emptyTrophy0 to emptyTrophy10.
		for (int i = 0; i <= 10; i++)
			Add<UISprite>("emptyTrophy" + i);
		// These two names match the keys of onChange, so the host's set command sends the methods
		// wired to them.
		Obj("volumeSlider", typeof(UISlider), typeof(UISliderHandler), typeof(menuSoundController));
		Obj("joystickToggle", typeof(UIToggle), typeof(ToggleJoystick));
		Transform egg = Obj("easterEgg", typeof(UIPanel), typeof(easteregg)).transform;
		Add<UISprite>("portraitOne", egg);
		Add<UISprite>("portraitTwo", egg);
	}

	static void Joysticks(float speed)
	{
		// Both joysticks get the same speed, and only the second is flagged as p2.
		Add<JoystickControl>("Joystick1").speed = speed;
		JoystickControl second = Add<JoystickControl>("Joystick2");
		second.speed = speed;
		second.p2 = true;
	}

	static playerController Player(string name, Vector3 position, Transform parent = null)
	{
		// Every player is tagged "Player" and given an Animator next to its playerController.
		GameObject player = Obj(name, position, parent, typeof(playerController), typeof(Animator));
		player.tag = "Player";
		return player.GetComponent<playerController>();
	}

	static GameObject Tile(string name, float x, float z, pathManager.type type, pathManager parent, GameObject orb = null)
	{
		// Tiles lie at height 0, and each gets its own material named after the tile.
		GameObject tile = Obj(name, new Vector3(x, 0, z), null, typeof(Renderer), typeof(texture_Randomizer), typeof(pathManager));
		tile.renderer.material = new Material(name);
		pathManager path = tile.GetComponent<pathManager>();
		path.Type = type;
		// parent is the previous tile on the same path and null for the first one, so each tile
		// links back toward the start.
		path.parent = parent;
		path.spawnDelay = 0.2f;
		// Only a tile of type first is marked to fall.
		path.willFall = type == pathManager.type.first;
		// withOrb is true exactly when an orb prefab is passed in.
		path.withOrb = orb != null;
		path.OrbPrefab = orb;
		return tile;
	}

	/// <summary>One small layout for level1..level20 and levelWEB: a path for each player.</summary>
	static void Level()
	{
		Managers();
		LevelController level = Add<LevelController>("levelController");
		level.sfx_die = Add<AudioSource>("sfx_die");
		level.sfx_win = Add<AudioSource>("sfx_win");
		Add<NGUI_LevelController>("UI");
		Joysticks(2);
		// The camera starts at (2, 8, -7) and the players' midpoint is (2, 1, 0), so
		// CameraFollower.Start stores an offset of (0, 7, -7).
		GameObject camera = Obj("Camera", new Vector3(2, 8, -7), null, typeof(CameraFollower));
		camera.transform.rotation = Quaternion.Euler(45, 0, 0);
		Panels("Panel_ui_pause", "Panel_ui_Start", "Panel_ui_GameOver", "Panel_ui_Win", "Panel_ui_Ads");
		Widgets<UILabel>("score1Label", "score2Label", "score3Label", "score1Pause", "score2Pause", "score3Pause",
			"scoreTime", "scoreGameOver", "scorePause", "scoreWin", "noWin", "countDown");
		Widgets<UISprite>("star1", "star2", "star3", "playIMG");
		Add<UIButton>("pause_Btn");
		Player("eric", new Vector3(0, 1, 0));
		Player("erica", new Vector3(4, 1, 0));
		GameObject orb = Prefab("orb", typeof(Renderer), typeof(orb));
		GameObject cameraOrb = Prefab("cameraOrb", typeof(Renderer), typeof(Orb_ChangeCamera));
		GameObject dangerOrb = Prefab("dangerOrb", typeof(Renderer), typeof(Orb_Dangereous));
		// eric's path runs along x = 0 and erica's along x = 4, with tiles at z 0, 2, 4 and 6,
		// each chained to the one before.
		pathManager before = Tile("ericTile0", 0, 0, pathManager.type.first, null).GetComponent<pathManager>();
		before = Tile("ericTile1", 0, 2, pathManager.type.standard, before, orb).GetComponent<pathManager>();
		before = Tile("ericTile2", 0, 4, pathManager.type.trigger, before, cameraOrb).GetComponent<pathManager>();
		Tile("ericEnd", 0, 6, pathManager.type.eol, before);
		before = Tile("ericaTile0", 4, 0, pathManager.type.first, null).GetComponent<pathManager>();
		before = Tile("ericaTile1", 4, 2, pathManager.type.standard, before, dangerOrb).GetComponent<pathManager>();
		before = Tile("ericaTile2", 4, 4, pathManager.type.falsePlatform, before).GetComponent<pathManager>();
		Tile("ericaEnd", 4, 6, pathManager.type.eol, before);
		Orb_Shot shooter = Obj("shooter", new Vector3(10, 1, 4), null, typeof(Collider), typeof(Orb_Shot)).GetComponent<Orb_Shot>();
		shooter.reload = 3;
		shooter.Xdir = -4;
		// The projectile prefab has a Rigidbody, whose velocity Engine.Frame applies each frame
		// once a copy is in the scene.
		shooter.theProjectile = Prefab("Projectile", typeof(Rigidbody), typeof(Collider), typeof(Projectile));
		GameObject water = Obj("water", new Vector3(2, -3, 3), null, typeof(Renderer), typeof(animatedUVs));
		water.renderer.material = new Material("water");
	}

	static void Tutorial()
	{
		Managers();
		// The controller keeps the name levelController that level scenes use, because
		// CameraTutorial finds TutorialScript under that name.
		TutorialScript tutorial = Add<TutorialScript>("levelController");
		tutorial.sfx_die = Add<AudioSource>("sfx_die");
		tutorial.sfx_win = Add<AudioSource>("sfx_win");
		tutorial.orb = Prefab("orb", typeof(Renderer), typeof(orb));
		Joysticks(2);
		Obj("Camera", new Vector3(0, 8, -7), null, typeof(CameraTutorial)).transform.rotation = Quaternion.Euler(45, 0, 0);
		Panels("Panel_ui_pause", "Panel_ui_Start", "Panel_ui_Win", "Panel_ui_info");
		Add<UIButton>("btn_nextTut");
		Add<UIButton>("pause_Btn");
		Add<UISprite>("playIMG");
		Add<UILabel>("messageBox");
		// Each scenario is its own root, and several players share the names eric and erica, so
		// only their parent tells them apart.
		Player("eric", new Vector3(0, 1, 0), Obj("Scenario1").transform);
		Transform scenario = Obj("Scenario2").transform;
		Player("eric", new Vector3(20, 1, 0), scenario);
		// The tutorial's end tiles sit 8 units ahead of the players they belong to.
		Obj("end2", new Vector3(20, 0, 8), scenario, typeof(tileTutorial));
		scenario = Obj("Scenario3").transform;
		Player("eric", new Vector3(-5, 1, -33), scenario);
		Player("erica", new Vector3(-14, 1, -33), scenario);
		scenario = Obj("Scenario4").transform;
		Player("eric", new Vector3(40, 1, 0), scenario);
		Player("erica", new Vector3(44, 1, 0), scenario);
		Obj("end4a", new Vector3(40, 0, 8), scenario, typeof(tileTutorial));
		Obj("end4b", new Vector3(44, 0, 8), scenario, typeof(tileTutorial));
	}

	static void Challenge()
	{
		Managers();
		ChallengeController challenge = Add<ChallengeController>("Controller");
		challenge.pathSpawn = Prefab("pathSpawn", typeof(Renderer), typeof(PathChallenge));
		challenge.orb = Prefab("orbChallenge", typeof(Renderer), typeof(orb_challenge));
		// Every slot of myMaterials is filled, whatever length ChallengeController gives the
		// array; the slots are named path0, path1 and so on.
		for (int i = 0; i < challenge.myMaterials.Length; i++)
			challenge.myMaterials[i] = new Material("path" + i);
		challenge.sfx_die = Add<AudioSource>("sfx_die");
		// Challenge joysticks run at speed 3, against 2 in levels and the tutorial.
		Joysticks(3);
		Obj("Camera", new Vector3(-2, 10, -56), null, typeof(CameraChallenge)).transform.rotation = Quaternion.Euler(45, 0, 0);
		// Both players are handed to the controller through its fields rather than found by name.
		challenge.p1 = Player("eric", new Vector3(-6, 1, -46));
		challenge.p2 = Player("erica", new Vector3(2, 1, -46));
		Panels("Panel_ui_pause", "Panel_ui_Start", "Panel_ui_GameOver", "Panel_ui_Ad");
		Widgets<UILabel>("Lbl_highScore", "lbl_HighScorePause", "scoreUI", "lbl_GameOverScore", "lbl_scorePause", "lbl_Record", "countDown");
		Add<UIButton>("pause_Btn");
		Add<UISprite>("playIMG");
	}
}
