// The "GameScene" scene (field goals: Training, Arcade, Time Attack): the objects that its scripts find or are
// wired to. The 3D field runs along +z: the ball is placed at z = maxZPos (30, i.e. 20 yards) and the goal plane
// (Goal2's anchor) is at z = 59.6, where the five scoring bands sit between the uprights, above the crossbar
// (y 3 to 13). Ball.Fire's numbers carry a strong straight swipe there at a height of 6 to 9; a swipe held wide
// passes outside the uprights into the Miss volume behind the goal, a short one lands on the Miss ground. The UI
// lives apart at UiOrigin, in front of the orthographic "NewUICam".
using System.Collections.Generic;
using UnityEngine;

public static class GameScene
{
	public static readonly Vector3 UiOrigin = new Vector3(1000f, -12f, 0f);
	private const float GoalZ = 59.6f;

	private static readonly List<GameTrigger> triggers = new List<GameTrigger>();

	public static void Build()
	{
		triggers.Clear();
		MatchAssets.Layers();
		int ui = 5;

		// Initializator first: its Awake (the first to run) sets the mode's HUD and instantiates the prefabs.
		Initializator init = Kit.Add<Initializator>(Kit.Obj("Initializator"));
		MatchAssets.Fill(init, UiOrigin);

		// Cameras: the 3D ShooterCam is the first MainCamera; the others of GameSceneCameras are switched only.
		Camera shooterCam = Kit.Cam("ShooterCam", new Vector3(0f, 0.3f, 23f), false, 35f, 0f, ~((1 << ui) | (1 << MatchAssets.SwipeLayer) | (1 << MatchAssets.PauseLayer)), "MainCamera");
		Kit.Add<LookAtGate>(shooterCam.gameObject);
		Camera uiCam = Kit.Cam("NewUICam", UiOrigin + new Vector3(0f, 0f, -10f), true, 6f, 1f, (1 << ui) | (1 << MatchAssets.PauseLayer));
		init.cams = new GameSceneCameras
		{
			shooterCam = shooterCam,
			keeperCam = Kit.Cam("KeeperCam", Vector3.zero, false, 35f, -1f, 0),
			coinFlipCam = Kit.Cam("CoinFlipCam", Vector3.zero, false, 35f, -1f, 0),
			matchResultsCam = Kit.Cam("MatchResultsCam", Vector3.zero, false, 35f, -1f, 0),
			stadiumCam = Kit.Cam("StadiumCam", Vector3.zero, false, 35f, -1f, 0),
			challengeCam = Kit.Cam("ChallengeCam", Vector3.zero, false, 35f, -1f, 0)
		};

		STouchSCamController touch = Kit.Add<STouchSCamController>(Kit.Obj("_TouchControl"));
		touch.cam = uiCam;
		touch.layerMask = 1 << MatchAssets.SwipeLayer;

		// The field: goal anchors, the wall behind the ball that Hit aims the camera through, the shooters.
		Hit hit = Kit.Add<Hit>(Tagged(Kit.Obj("Goal2", null, 0.055f, 9f, GoalZ), "Goal2"));
		hit.lm = 1 << MatchAssets.CamWallLayer;
		hit.lm2 = 1 << MatchAssets.CamWallLayer;
		Tagged(Kit.Obj("Goal3", null, 0f, 15f, 45f), "Goal3");
		GameObject camWall = Tagged(Kit.Obj("CamWall", null, 0f, 0.3f, 23f), "CamWall");
		camWall.layer = MatchAssets.CamWallLayer;
		Kit.Box(camWall, 80f, 40f, 0.1f);
		GameObject shooterNew = Tagged(Kit.Obj("ShooterNew", null, 0f, 0f, 22f), "ShooterNew");
		init.animator = Kit.Add<Animator>(shooterNew);
		Kit.Add<Animator>(Tagged(Kit.Obj("Shooter2", null, -1.2f, -0.02f, 27.5f), "Shooter2"));
		Tagged(Kit.Obj("Hider"), "Hider");
		Kit.Obj("Shadow");
		Kit.Obj("ShadowBall");

		// HUD texts, seen by NewUICam. Training hides the tagged score and combo texts (Initializator) and then the
		// groups named "Score", "Combo" and "HighScore" (GameControllerTraining.Start finds them by name).
		Transform hud = Kit.Obj("HUD", null, UiOrigin.x, UiOrigin.y, UiOrigin.z + 3f).transform;
		hud.gameObject.layer = ui;
		init.score = Tagged(Kit.Label("ScoreText", Kit.Obj("Score", hud, -8f, 5.2f).transform, "0"), "Score");
		init.combo = Tagged(Kit.Label("ComboText", Kit.Obj("Combo", hud, -8f, 4.4f).transform, "1"), "Combo");
		HighScore highScore = Kit.Add<HighScore>(Kit.Obj("HighScore", hud, -8f, 3.6f));
		highScore.highScore = Kit.Label("HighScoreText", highScore.transform, "0");
		init.ballsLeft = Kit.Label("BallsLeft", hud, "", -3f, 5.2f);
		init.ballsLeftObj = Kit.Obj("BallsIcons", hud, -3f, 4.4f);
		init.ballsObj = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			init.ballsObj[i] = Kit.Obj("BallIcon" + (i + 1), init.ballsLeftObj.transform, i * 0.6f, 0f);
			Kit.Add<MeshRenderer>(init.ballsObj[i]);
		}
		init.timeLeft = Kit.Label("TimeLeft", hud, "Time left", 0f, 5.2f);
		init.timeLeftTime = Kit.Label("TimeLeftTime", hud, "", 0f, 4.4f);
		Tagged(Kit.Label("Yards", hud, "", 0f, -5f), "Yards");
		TextMesh scoreToAdd = Kit.Label("ScoreToAdd", hud, "", 0f, 2f);
		GameObject secondChance = Kit.Obj("SecondChance", hud);
		secondChance.transform.localScale = Vector3.zero;
		GoldController gold = Kit.Add<GoldController>(Kit.Obj("CreditsSlot", hud, 8f, 4.4f));
		gold.goldStatus = Kit.Label("Gold", gold.transform, "");
		PlayerLevel playerLevel = Kit.Add<PlayerLevel>(Kit.Obj("PlayerLevel", hud));
		ButtonPause pause = Kit.Add<ButtonPause>(Kit.Obj("ButtonPause", hud, 9.6f, 5.2f));
		pause.gameObject.layer = MatchAssets.PauseLayer;
		Kit.Box(pause.gameObject, 1f, 1f, 0.1f);
		pause.lm = 1 << MatchAssets.PauseLayer;

		WindController wind = Kit.Add<WindController>(Tagged(Kit.Obj("Wind"), "Wind"));
		wind.windSpeedLabel = Kit.Label("WindSpeed", hud, "", 5f, 5.2f);
		wind.windSpeedIndicator = Kit.Obj("WindArrow", hud, 5f, 4.4f);
		wind.applyWind = true;

		AudioControl audio = Kit.Add<AudioControl>(Kit.Obj("AudioControl"));
		audio.kick = Kit.Add<AudioSource>(audio.gameObject);
		audio.whistle = Kit.Add<AudioSource>(audio.gameObject);
		audio.save = Kit.Add<AudioSource>(audio.gameObject);
		audio.gateHit = Kit.Add<AudioSource>(audio.gameObject);
		audio.crowdMiss = Kit.Add<AudioSource>(audio.gameObject);
		audio.crowdGoal = Kit.Add<AudioSource>(audio.gameObject);
		audio.goal = Kit.Add<AudioSource>(audio.gameObject);
		audio.ambient = Kit.Add<AudioSource>(audio.gameObject);
		init.audioControl = audio;

		Fireworks fireworks = Kit.Add<Fireworks>(Kit.Obj("Fireworks", null, 0f, 15f, GoalZ + 5f));
		fireworks.fireworks = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			fireworks.fireworks[i] = Kit.Obj("Firework" + (i + 1), fireworks.transform, i * 4f - 4f, 0f, 0f);
			fireworks.fireworks[i].SetActive(false);
		}

		// Boosts: loading screens (a full-screen tap), the boosts menu, the slow-motion button.
		Boosts boosts = Kit.Add<Boosts>(Tagged(Kit.Obj("Boosts", hud, 0f, 0f, -1f), "Boosts"));
		boosts.bc = Kit.Box(boosts.gameObject, 40f, 20f, 0.1f);
		boosts.loadingScreen = Hidden(Kit.Obj("LoadingScreen", boosts.transform));
		boosts.loadingScreenFTArcade = Hidden(Kit.Obj("LoadingScreenArcade", boosts.transform));
		boosts.tapToPlayArcade = Kit.Label("TapToPlayArcade", boosts.loadingScreenFTArcade.transform, "Tap to play", 0f, -4f);
		boosts.loadingScreenFTTime = Hidden(Kit.Obj("LoadingScreenTimeAttack", boosts.transform));
		boosts.tapToPlayTA = Kit.Label("TapToPlayTimeAttack", boosts.loadingScreenFTTime.transform, "Tap to play", 0f, -4f);
		boosts.slowMoButton = Hidden(Button("SlowMoButton", hud, 8f, -4.5f, boosts, "ChangeTimeScale"));
		boosts.slowMoButtonText = Kit.Label("SlowMoCount", boosts.slowMoButton.transform, "");
		boosts.boostsMenu = Hidden(Kit.Obj("BoostsMenu", boosts.transform, 0f, 0f, 1f));
		BoostsDescription description = Kit.Add<BoostsDescription>(Kit.Obj("BoostsDescription", hud));
		string[] names = { "SlowMotion", "SecondChance", "Combo", "PowerKick", "Seeker" };
		int[] costs = { 25, 50, 75, 50, 100 };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject b = Kit.Quad(names[i] + "Boost", boosts.boostsMenu.transform, -8f + i * 4f, 1f, 3f, 1.5f);
			EquipBoost equip = Kit.Add<EquipBoost>(b);
			equip.boostCost = costs[i];
			equip.boosts = boosts;
			equip.boostType = (EquipBoost.BoostType)i;
			equip.buttonText = Kit.Label(names[i] + "Label", b.transform, costs[i].ToString());
			Button(names[i] + "Info", boosts.boostsMenu.transform, -8f + i * 4f, -0.5f, description, names[i]);
		}
		Button("PlayButton", boosts.boostsMenu.transform, 0f, -3.5f, boosts, "Play");

		// Popups, in front of everything: boost description, not enough gold, exit; the in-game shop slides in.
		description.Popup = Hidden(Kit.Obj("BoostPopup", hud, 0f, 0f, -3f));
		description.name = Kit.Label("BoostName", description.Popup.transform, "", 0f, 2f);
		description.description = Kit.Label("BoostDescription", description.Popup.transform, "", 0f, 1f);
		Button("BoostPopupClose", description.Popup.transform, 0f, -2f, description, "HidePopup");
		NoFoundsPopup popups = Kit.Add<NoFoundsPopup>(Kit.Obj("Popups", hud));
		InGameShop shop = Kit.Add<InGameShop>(Kit.Obj("InGameShop", hud));
		popups.noFoundsPopup = Hidden(Kit.Obj("NoFundsPopup", hud, 0f, 0f, -3f));
		Kit.Label("NoFundsText", popups.noFoundsPopup.transform, "Not enough gold", 0f, 2f);
		Button("NoFundsShop", popups.noFoundsPopup.transform, -2f, -2f, shop, "Shop");
		Button("NoFundsClose", popups.noFoundsPopup.transform, 2f, -2f, popups, "HideNoFoundsPopup");
		popups.exitPopup = Hidden(Kit.Obj("ExitPopup", hud, 0f, 0f, -3f));
		Kit.Label("ExitText", popups.exitPopup.transform, "Exit game?", 0f, 2f);
		Button("ExitGame", popups.exitPopup.transform, -2f, -2f, popups, "Exit");
		Button("ExitResume", popups.exitPopup.transform, 2f, -2f, popups, "HideExitPopup");
		shop.shopPopup = Kit.Obj("ShopPopup", null, UiOrigin.x, -23.37f, UiOrigin.z);
		shop.shopPopup.layer = ui;
		Kit.Add<ShopPrices>(shop.shopPopup).prices = Kit.Packs(shop.shopPopup.transform, "ShopPack", "ShopPrice", 4f);
		Button("ShopClose", shop.shopPopup.transform, 0f, -3f, shop, "HideShop");

		// The end screen slides in to y = -14.25.
		EndGameScreenController end = Kit.Add<EndGameScreenController>(Kit.Obj("EndGameScreen", null, UiOrigin.x, -30f, UiOrigin.z + 1f));
		end.gameObject.layer = ui;
		end.endGameCamPos1 = Kit.Obj("EndGameCamPos1", null, -6f, 8f, 40f).transform;
		end.endGameCamPos2 = Kit.Obj("EndGameCamPos2", null, 6f, 8f, 40f).transform;
		end.scoreText = Kit.Label("EndScore", end.transform, "", 0f, 5f);
		end.creditsEarnedText = Kit.Label("CreditsEarned", end.transform, "", 0f, 4f);
		end.arcadeFieldGoalsMade = Kit.Label("FieldGoalsMade", end.transform, "", -4f, 3f);
		end.arcadeKickAccuracy = Kit.Label("KickAccuracy", end.transform, "", -4f, 2.5f);
		end.arcadeLongestStreak = Kit.Label("LongestStreak", end.transform, "", -4f, 2f);
		end.arcadeKickYardage = Kit.Label("KickYardage", end.transform, "", -4f, 1.5f);
		end.playerLevel = playerLevel;

		// Rate prompt ("RaterMIVEFEN"): RaterExample with its window; RaterGameCounter counts the games.
		GameObject rater = Kit.Obj("RaterMIVEFEN", hud);
		Kit.Add<RaterGameCounter>(rater);
		MIVEFEN.Rater.Example.RaterExample raterExample = Kit.Add<MIVEFEN.Rater.Example.RaterExample>(rater);
		raterExample.raterWindow = Hidden(Kit.Obj("RaterWindow", hud, 0f, 0f, -4f));
		MIVEFEN.Rater.Example.RaterWindow raterWindow = Kit.Add<MIVEFEN.Rater.Example.RaterWindow>(raterExample.raterWindow);
		Kit.Label("RaterText", raterWindow.transform, "Enjoying the game? Rate it!", 0f, 2f);
		string[] answers = { "RateLater", "RateLow", "RateHigh" };
		for (int i = 0; i < answers.Length; i++)
		{
			int answer = i;
			GameObject b = Kit.Quad(answers[i], raterWindow.transform, -4f + i * 4f, -2f, 3f, 1f);
			Kit.Add<UnityEngine.UI.Button>(b).onClick.AddListener(() => raterWindow.RateAction(answer));
		}

		// The goal: bands (PointFields, on the "Field" layer that BallTrack's raycasts look for), uprights and
		// crossbar (Gate), Miss volumes behind the goal and on the ground.
		GameObject goal = Kit.Obj("Goal", null, 0f, 0f, GoalZ);
		GameTrigger miss = Trigger("Miss", goal.transform, GameTrigger.Type.Miss, new Vector3(0f, 0f, 40.6f), new Vector3(400f, 200f, 79f), true);
		Trigger("MissGround", goal.transform, GameTrigger.Type.Miss, new Vector3(0f, -1f, -75f), new Vector3(400f, 2f, 150.9f), true);
		Trigger("PostLeft", goal.transform, GameTrigger.Type.Gate, new Vector3(-1.957f, 9f, 0f), new Vector3(0.2f, 12f, 1f), false);
		Trigger("PostRight", goal.transform, GameTrigger.Type.Gate, new Vector3(2.083f, 9f, 0f), new Vector3(0.2f, 12f, 1f), false);
		Trigger("Crossbar", goal.transform, GameTrigger.Type.Gate, new Vector3(0.063f, 2.9f, 0f), new Vector3(4.24f, 0.2f, 1f), false);

		PointFieldsController fields = Kit.Add<PointFieldsController>(Tagged(Kit.Obj("PointFields", null, 0f, 0f, GoalZ), "PointFields"));
		fields.boosts = boosts;
		fields.hit = hit;
		fields.gameTrigger = miss;
		fields.scoreToAddUI = scoreToAdd;
		fields.highscore = highScore;
		fields.ballTrace = Kit.Obj("BallTrace");
		fields.gateHitSparks = Kit.Add<ParticleSystem>(Hidden(Kit.Obj("GateHitSparks", null, 0f, 8f, GoalZ)));
		fields.showTarget = Hidden(Tagged(Kit.Obj("Target", null, 0f, 14f, GoalZ), "Target")).transform;
		string[] colours = { "Red", "White", "Blue", "Gold" };
		fields.pointFieldsMeshes = new MeshRenderer[colours.Length];
		for (int i = 0; i < colours.Length; i++)
		{
			GameObject band = Kit.Obj(colours[i] + "Field", fields.transform, 0f, 8f, 0f);
			band.tag = colours[i] + "Field";
			band.layer = MatchAssets.FieldLayer;
			band.transform.localScale = new Vector3(1f, 10f, 1f);
			fields.pointFieldsMeshes[i] = Kit.Add<MeshRenderer>(band);
			Kit.Box(band, 1f, 1f, 1f, true);
			Kit.Obj(colours[i] + "Flag", band.transform, 0f, 0.55f, 0f);
			Wire(Kit.Add<GameTrigger>(band), GameTrigger.Type.Goal);
			band.SetActive(false);
		}

		// Time Attack's clock (always present: its Start re-allows play and counts the game for the ads).
		TimeMeasure clock = Kit.Add<TimeMeasure>(Tagged(Kit.Obj("TimeMeasure"), "TimeLeft"));
		clock.timeLimitSeconds = 60f;
		clock.timeFont = init.timeLeftTime;
		clock.highScore = highScore;
		clock.pointFieldsController = fields;
		clock.endGameScrController = end;
		clock.secondChanceObj = secondChance;
		end.pointFieldsController = fields;
		end.retry = Hidden(Button("Retry", end.transform, -3f, -2f, fields, "RetryUiStats"));
		end.exit = Hidden(Kit.Quad("GoToMain", end.transform, 3f, -2f, 3f, 1f));
		Kit.Add<LoadMainMenu>(end.exit);

		foreach (GameTrigger t in triggers)
		{
			t.combo = init.combo;
			t.highScore = highScore;
			t.ballsOnObj = init.ballsLeftObj;
			t.endGameScrController = end;
			t.pointFieldsController = fields;
			t.secondChanceObj = secondChance;
		}
	}

	private static GameObject Tagged(GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}

	private static TextMesh Tagged(TextMesh t, string tag)
	{
		t.gameObject.tag = tag;
		return t;
	}

	private static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	// A tappable button that calls control's method by name (Button.methodToCall).
	private static GameObject Button(string name, Transform parent, float x, float y, MonoBehaviour control, string method)
	{
		GameObject go = Kit.Quad(name, parent, x, y, 3f, 1f);
		Button b = Kit.Add<Button>(go);
		b.control = control;
		b.methodToCall = method;
		return go;
	}

	private static GameTrigger Trigger(string name, Transform parent, GameTrigger.Type type, Vector3 at, Vector3 size, bool isTrigger)
	{
		GameObject go = Kit.Obj(name, parent, at.x, at.y, at.z);
		Kit.Box(go, size.x, size.y, size.z, isTrigger);
		if (!isTrigger) Kit.Add<AudioSource>(go);
		return Wire(Kit.Add<GameTrigger>(go), type);
	}

	private static GameTrigger Wire(GameTrigger t, GameTrigger.Type type)
	{
		t.type = type;
		triggers.Add(t);
		return t;
	}
}
