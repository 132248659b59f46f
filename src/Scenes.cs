/*
 * Builds every scene and Resources prefab in code. Register binds scene names and resource paths
 * to builder methods, which Application.LoadLevel and Resources.Load then look up. The builders
 * share Make and Part to create named, tagged objects under a parent and to wire them into the
 * game scripts' fields. The match scene uses fixed positions relative to FieldLength, and levels
 * place hurdles at set local z values that the match tests rely on.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// The scenes and the Resources prefabs, built in code for the engine stand-in: only the objects, tags and
/// fields that the scripts look up. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
	// Every level shares one field: its x scale is its length along z, centred on 0.
	public const float FieldLength = 100;

	/// <summary>
	/// This must run before the first LoadLevel, and Program.Start calls it right after the engine
	/// reset.
	/// </summary>
	public static void Register()
	{
		Engine.Scene("MainMenu", MainMenuScene);
		Engine.Scene("SoccerMatch", SoccerMatchScene);
		Engine.Prefab("Menus/MenuManager", MenuManagerObject);
		Engine.Prefab("Menus/MainMenu", MainMenu);
		Engine.Prefab("Menus/MapMenu", MapMenu);
		Engine.Prefab("Menus/SettingMenu", SettingMenu);
		Engine.Prefab("Menus/TeamSelectMenu", TeamSelectMenu);
		Engine.Prefab("Menus/RateUsDialog", RateUsDialog);
		// The loading screen is a bare named object.
		Engine.Prefab("Menus/LoadingMenu", () => Make("LoadingMenu"));
		Engine.Prefab("Menus/PausedMenu", PausedMenu);
		Engine.Prefab("Menus/AlertDialague", AlertDialague);
		// The failed menu is tagged lossMenu, the tag the match tests count.
		Engine.Prefab("Menus/LevelFailedMenu", () => Make("LevelFailedMenu", "lossMenu").AddComponent<LevelFailed>().gameObject);
		Engine.Prefab("Menus/VictoryMenu", VictoryMenuObject);
		for (int n = 1; n <= 30; n++)
		{
			// The copy gives each lambda its own number; a for loop shares one variable, so
			// capturing n directly would make every lambda see 31.
			int number = n;
			Engine.Prefab("Levels/Level-" + number, () => Level(number));
		}
		Engine.Prefab("Textures/field_1", () => new Texture2D { name = "field_1" });
		Engine.Prefab("Textures/field_2", () => new Texture2D { name = "field_2" });
		// foreach gives each iteration its own effect variable, so each lambda builds the effect
		// it was registered for.
		foreach (string effect in new[] { "HurdleHit2", "GoalHit", "Rain Effect" })
			Engine.Prefab("Effects/" + effect, () => Make(effect).AddComponent<DestroyEffects>().gameObject);
	}

	/// <summary>
	/// The parent is set before the local position, so x, y and z are relative to the parent.
	/// Untagged is the tag that Program.Show leaves out.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The component goes on a new child. Only a UISprite takes the sprite name, so the empty
	/// default matters only for sprites.
	/// </summary>
	static T Part<T>(string name, GameObject parent, string sprite = "") where T : Component, new()
	{
		var part = Make(name, parent: parent).AddComponent<T>();
		if (part is UISprite s) s.spriteName = sprite;
		return part;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void MainMenuScene()
	{
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		MainMenu();
		Make("GameCenter").AddComponent<GameCenterManagerScript>();
	}

	static GameObject MainMenu() => Make("MainMenu").AddComponent<MainMenuManager>().gameObject;

	static GameObject MenuManagerObject()
	{
		// The MenuManager tag lets tests count the copies.
		var g = Make("MenuManager", "MenuManager");
		g.AddComponent<AudioSource>();
		g.AddComponent<MenuManager>().backgroundSound = Clip("menu music");
		return g;
	}

	static GameObject MapMenu()
	{
		var g = Make("MapMenu");
		g.AddComponent<LevelsMap>();
		g.AddComponent<BridgeMapListener>();
		return g;
	}

	static GameObject SettingMenu()
	{
		var g = Make("SettingMenu");
		var menu = g.AddComponent<SettingsMenu>();
		menu.Soundbutton = Part<UISprite>("SoundButton", g);
		// The replay button starts at OFF, while the sound button gets an empty sprite name.
		menu.ReplayButton = Part<UISprite>("ReplayButton", g, "OFF");
		menu.flagName = Part<UISprite>("Flag", g);
		menu.flagName.gameObject.AddComponent<UIButton>();
		return g;
	}

	static GameObject TeamSelectMenu()
	{
		var g = Make("TeamSelectMenu");
		var menu = g.AddComponent<TeamSelectionMenuListener>();
		menu.team1Logo = Part<UISprite>("TeamLogo", g);
		menu.teamName = Part<UILabel>("TeamName", g);
		menu.nameLabel = Part<UILabel>("NameInput", g);
		menu.ageLabel = Part<UILabel>("AgeLabel", g);
		menu.status = Part<UILabel>("Status", g);
		menu.option1 = Part<UIToggle>("Age1", g);
		menu.option2 = Part<UIToggle>("Age2", g);
		menu.option3 = Part<UIToggle>("Age3", g);
		// Sharing group 1 makes the three toggles one exclusive set, starting with Age1 on.
		menu.option1.group = menu.option2.group = menu.option3.group = 1;
		menu.option1.value = true;
		menu.closeBtn = Make("CloseButton", parent: g);
		menu.playerUniform = new Material { name = "uniform" };
		menu.CountryWidget = Make("CountryWidget", parent: g).transform;
		// This creates one flag with a UIButton per team, all named Flag here.
		foreach (string team in ControllerScript.getArrayOfTeams())
			Part<UISprite>("Flag", menu.CountryWidget.gameObject).gameObject.AddComponent<UIButton>();
		return g;
	}

	static GameObject RateUsDialog()
	{
		var g = Make("RateUsDialog");
		var dialog = g.AddComponent<GiveStarDialogManager>();
		// Five star slots are made, Star1 to Star5.
		dialog.stars = new GameObject[5];
		for (int i = 0; i < dialog.stars.Length; i++)
			dialog.stars[i] = Make("Star" + (i + 1), parent: g);
		return g;
	}

	static void SoccerMatchScene()
	{
		var manager = Make("GameManager", "GameManager");
		manager.AddComponent<AudioSource>();
		var game = manager.AddComponent<GameManager>();
		game.goalPath = Make("GoalPath");
		game.goalPath.AddComponent<MeshRenderer>();
		game.initialPath = Make("InitialPath");
		game.initialPath.AddComponent<MeshRenderer>();
		game.backgroundSound = new[] { Clip("match music 1"), Clip("match music 2") };

		// The player stands at y 1. Its feet are children at x -0.2 and 0.2, each a Foot-tagged
		// trigger box 0.2 by 0.2 by 0.3.
		var player = Make("Player", "Player", y: 1);
		var run = player.AddComponent<PlayerRunScript>();
		run.jumpSound = Clip("jump");
		run.deathSound = Clip("death");
		run.goalSound = Clip("goal");
		player.AddComponent<PlayerAnimation>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		foreach (string foot in new[] { "LeftFoot", "RightFoot" })
		{
			var f = Make(foot, "Foot", player, foot == "LeftFoot" ? -0.2f : 0.2f);
			var box = f.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(0.2f, 0.2f, 0.3f);
			f.AddComponent<FootColliderManager>();
		}
		// Both rays start 0.3 above the player, and RayDestroy is turned 180 degrees about y so it
		// faces back along z.
		Make("Raycaster", parent: player, y: 0.3f).AddComponent<RaycasterScript>();
		var back = Make("RayDestroy", parent: player, y: 0.3f);
		back.transform.eulerAngles = new Vector3(0, 180, 0);
		back.AddComponent<RayDestroy>();

		var camera = Make("Main Camera", "MainCamera", y: 3);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraMove>();

		var controls = Make("Controls", "UserControls");
		var hud = controls.AddComponent<HudManager>();
		hud.progressbar = Part<UISlider>("ProgressBar", controls);
		hud.HudPlayButton = Make("PlayButton", parent: controls);
		hud.manIcon = Make("ManIcon", parent: controls);
		hud.levelNumber = Part<UILabel>("LevelNumber", controls);

		var tutorial = Make("Tutorial", "Tutorial").AddComponent<TutorialManager>();
		tutorial.rotateRightDialog = Make("RotateRightDialog", parent: tutorial.gameObject);
		tutorial.rotateLeftDialog = Make("RotateLeftDialog", parent: tutorial.gameObject);
		tutorial.jumpDialog = Make("JumpDialog", parent: tutorial.gameObject);

		// With FieldLength 100 the ball sits at z 51, one past the field's far end, and the goal
		// at 56; the goal's trigger box is 8 wide, 3 high and 1 deep.
		var ball = Make("Ball", "Ball", z: FieldLength / 2 + 1, y: 1);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		var goal = Make("Goal", "Goal", z: FieldLength / 2 + 6, y: 1);
		var net = goal.AddComponent<BoxCollider>();
		net.isTrigger = true;
		net.size = new Vector3(8, 3, 1);
		goal.AddComponent<GameWinManager>();

		var fps = Make("FPS");
		fps.AddComponent<UILabel>();
		fps.AddComponent<FPSTest>();
	}

	static GameObject Level(int number)
	{
		// The Level tag is what the match tests look up to find the field, and its x scale is
		// FieldLength.
		var level = Make("Level-" + number, "Level");
		level.transform.localScale = new Vector3(FieldLength, 1, 1);
		level.AddComponent<MeshRenderer>();
		level.AddComponent<BoxCollider>();
		// Hurdles sit at local z -30, -10 and 10, and the runner at 25 and y 3, so it starts above
		// the others.
		Hurdle("HurdleBarrier", level, -30);
		Hurdle("HurdleFence", level, -10);
		Hurdle("Hurdle", level, 10);
		var runner = Hurdle("HurdlePlayer", level, 25, 3);
		runner.AddComponent<HurdlePlayerRunScript>();
		runner.AddComponent<PlayerAnimation>();
		runner.AddComponent<Animator>();
		return level;
	}

	// A hurdle one unit wide on the player's line; the field's x scale is undone.
	static GameObject Hurdle(string name, GameObject level, float z, float y = 1.2f)
	{
		var hurdle = Make(name, parent: level, y: y, z: z);
		// 1/100 times the field's x scale of 100 gives one unit.
		hurdle.transform.localScale = new Vector3(1 / FieldLength, 1, 1);
		hurdle.AddComponent<BoxCollider>();
		return hurdle;
	}

	static GameObject PausedMenu()
	{
		var g = Make("PausedMenu");
		// The paused menu's sound button starts at ON.
		g.AddComponent<PausedMenuManager>().Soundbutton = Part<UISprite>("SoundButton", g, "ON");
		return g;
	}

	static GameObject AlertDialague()
	{
		var g = Make("AlertDialague");
		// Alertbox is the dialog's own object.
		g.AddComponent<AlertDialagueManager>().Alertbox = g;
		return g;
	}

	static GameObject VictoryMenuObject()
	{
		var g = Make("VictoryMenu");
		var menu = g.AddComponent<VictoryMenu>();
		// Three stars show the sprite star, beside a score label.
		menu.star1 = Part<UISprite>("Star1", g, "star");
		menu.star2 = Part<UISprite>("Star2", g, "star");
		menu.star3 = Part<UISprite>("Star3", g, "star");
		menu.scorelabel = Part<UILabel>("Score", g);
		return g;
	}
}
