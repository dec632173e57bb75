// The challenge mode's prefabs and objects in a stadium (Initializator.ChallengeSP): the challenge UI (SPUIControl
// with its HUD, intro popup, powerup popup, pause menu, result pane and coins award), the shield, box and can
// obstacles that LevelController spawns under "_LevelController", and the booster. Entry point:
// ChallengeAssets.Fill(initializator, uiOrigin, levelCentre, touchLayer), after MatchAssets.Fill.
// The UI is laid out around uiOrigin like the penalty UI (an orthographic UI camera looking along +z); what is
// touched through STouchSCamController (the popup, the SPMenuButton and SPNextLevel buttons, the swipe area) sits on
// touchLayer, the powerup popup's buttons (Button, OnMouseDown) on "UI". "_LevelController" is placed at levelCentre:
// the level table's positions (x -3.5..3.5, y -1..2, z -2.5..1) around it must lie where kicks fly.
using UnityEngine;

public static class ChallengeAssets
{
	private const int UiLayer = 5;

	private static GameObject uiPrefab;
	private static Transform shieldPrefab, boxPrefab, canPrefab, boosterPrefab;

	public static void Fill(Initializator init, Vector3 uiOrigin, Vector3 levelCentre, int touchLayer)
	{
		if (uiPrefab == null)
		{
			GameObject points = Kit.Prefab("Points");
			Kit.Add<MeshRenderer>(points);
			Kit.Add<TextMesh>(points);
			uiPrefab = UiPrefab(uiOrigin, touchLayer);
			shieldPrefab = ShieldPrefab(points.transform);
			boxPrefab = BoxPrefab(points.transform);
			canPrefab = CanPrefab(points.transform);
			GameObject b = Kit.Prefab("Booster");
			Kit.Add<MeshRenderer>(b);
			Kit.Add<SPBooster>(b);
			boosterPrefab = b.transform;
		}
		init.uiChallengePrefab = uiPrefab;
		init.shield = shieldPrefab;
		init.box = boxPrefab;
		init.can = canPrefab;
		init.booster = boosterPrefab;

		init.levelObject.transform.position = levelCentre;
		// The field-goal bands (GameTrigger Goal) have no part in a challenge: off the field, a missed kick that
		// passes where they were does not count as a shield.
		GameObject.Find("PointFields").transform.position += Vector3.up * 100f;
		// The cameras of play and results are main cameras (SwipeController reads Camera.main while a swipe drags).
		init.cams.challengeCam.tag = "MainCamera";
		init.cams.matchResultsCam.tag = "MainCamera";
		// Ball.Reset hides the "Shooter"'s meshes, and a challenge unpacks without the shooter of the match assets.
		Kit.Obj("ChallengeShooter").tag = "Shooter";
		// GameControllerChallenge looks for the shadows among the children of its own object.
		init.shadowController.transform.parent = init.controlObject.transform;
	}

	// A shield: its GameTrigger (Goal) counts it in the ball-limited levels, SPShield scores it.
	private static Transform ShieldPrefab(Transform points)
	{
		GameObject go = Kit.Prefab("Shield");
		Kit.Box(go, 2f, 2f, 0.6f);
		SPShield s = Kit.Add<SPShield>(go);
		s.shieldHit = Kit.Add<AudioSource>(go);
		Kit.Add<GameTrigger>(go).type = GameTrigger.Type.Goal;
		s.shieldPrefab = Kit.Obj("ShieldModel", go.transform);
		s.mr = Kit.Add<MeshRenderer>(s.shieldPrefab);
		s.mr.material = MatchAssets.Mat("Shield");
		s.shieldMat = MatchAssets.Mat("ShieldSpent");
		s.pointsMat = MatchAssets.Mat("Points");
		s.opponentPointsMat = MatchAssets.Mat("OpponentPoints");
		s.points = points;
		s.path = new[] { Kit.Obj("PointsFrom", go.transform, 0f, 1.2f, -0.5f).transform, Kit.Obj("PointsTo", go.transform, 0f, 2.2f, -0.5f).transform };
		return go.transform;
	}

	private static Transform BoxPrefab(Transform points)
	{
		GameObject go = Kit.Prefab("Box");
		Kit.Add<MeshRenderer>(go);
		Kit.Box(go, 1f, 1f, 1f);
		Kit.Add<SPBoxes>(go).points = points;
		return go.transform;
	}

	// A can: the lid (SPTrash) flaps when the ball strikes the can, the trigger "trashcanplastic" (SPTrashcan) scores.
	private static Transform CanPrefab(Transform points)
	{
		GameObject go = Kit.Prefab("Can");
		Kit.Box(go, 0.9f, 1.2f, 0.9f);
		SPTrash lid = Kit.Add<SPTrash>(go);
		lid.up = Kit.Obj("LidUp", go.transform, 0f, 0.6f, 0f);
		lid.down = Kit.Obj("LidDown", go.transform, 0f, 0.6f, 0f);
		GameObject plastic = Kit.Obj("trashcanplastic", go.transform);
		Kit.Box(plastic, 0.8f, 1f, 0.8f, true);
		Kit.Add<MeshRenderer>(Kit.Obj("CanBody", plastic.transform));
		SPTrashcan can = Kit.Add<SPTrashcan>(plastic);
		can.points = points;
		can.pointsMat = MatchAssets.Mat("Points");
		can.opponentPointsMat = MatchAssets.Mat("OpponentPoints");
		can.materials = new[] { MatchAssets.Mat("CanNight"), MatchAssets.Mat("CanDay") };
		can.path = new[] { Kit.Obj("PointsFrom", go.transform, 0f, 1.2f, -0.5f).transform, Kit.Obj("PointsTo", go.transform, 0f, 2.2f, -0.5f).transform };
		return go.transform;
	}

	private static GameObject UiPrefab(Vector3 origin, int touchLayer)
	{
		GameObject root = Kit.Prefab("UIChallenge");
		root.tag = "UIControl";
		root.layer = UiLayer;
		root.transform.position = origin;
		Transform r = root.transform;
		SPUIControl ui = Kit.Add<SPUIControl>(root);

		ui.swipeCanvas = Kit.Obj("SwipeCanvas", r);
		GameObject swipe = Kit.Obj("SwipeControl", ui.swipeCanvas.transform, 0f, 0f, 5f);
		swipe.tag = "SwipeControl";
		swipe.layer = touchLayer;
		Kit.Box(swipe, 40f, 20f, 0.1f);
		ui.swipeControl = Kit.Add<SwipeController>(swipe);

		// HUD: nations, score, timer, balls left.
		GameObject status = Kit.Obj("ChallengeStatus", r, 0f, 5.3f, 1f);
		SPMatchStatus ms = Kit.Add<SPMatchStatus>(status);
		ms.nationNameLeft = Kit.Label("PlayerNation", status.transform, "", -9f, 0f);
		ms.nationNameRight = Kit.Label("OpponentNation", status.transform, "", 9f, 0f);
		ms.left = ms.nationNameLeft.transform;
		ms.right = ms.nationNameRight.transform;
		ms.flag = MatchAssets.Mat("Flag");
		ms.opponentFlag = MatchAssets.Mat("OpponentFlag");
		ui.matchStatus = ms;
		ui.scoreLeaderboard = Kit.Label("Score", r, "0", -4f, 5.3f, 1f);
		ui.MPMatchStatus = Kit.Obj("OpponentStatus", r, 4f, 4.4f, 1f);
		ui.minionLeaderboard = Kit.Label("OpponentScore", ui.MPMatchStatus.transform, "0");
		ui.timeControl = Kit.Label("Time", Kit.Obj("Timer", r, 0f, 5.3f, 1f).transform, "");
		ui.fontTime = new[] { MatchAssets.Mat("TimeFont"), MatchAssets.Mat("TimeFontRed") };
		ui.ballsLeftText = Kit.Label("BallsLeft", r, "", -7f, 4.4f, 1f);
		ui.ballsRightText = Kit.Label("BallsRight", r, "", 7f, 4.4f, 1f);
		ui.trophy = Kit.Obj("Trophy", r, -6f, 0f, 0.9f);
		Kit.Add<MeshRenderer>(ui.trophy);
		ui.trophy.SetActive(false);
		ui.trophyMats = new[] { MatchAssets.Mat("TrophyCopper"), MatchAssets.Mat("TrophySilver"), MatchAssets.Mat("TrophyGold") };

		GameObject power = Kit.Obj("PowerIndicator", r, -9f, -3f, 1f);
		ui.powerIndicator = Kit.Add<PowerIndicator>(power);
		ui.powerIndicator.bar = Kit.Obj("PowerBar", power.transform).transform;
		ui.powerIndicator.barMat = MatchAssets.Mat("PowerBar");
		ui.betsPopup = Kit.Add<BetsPopup>(Kit.Obj("BetsPopup", r, -2f, -2f, 2f));
		ui.opponentForfeitedOverlay = Kit.Obj("OpponentForfeited", r, 0f, 0f, 0.5f);
		ui.opponentForfeitedOverlay.SetActive(false);

		// The bar of buttons in play and on the results; the pause menu.
		ui.menuBar = Kit.Obj("MenuBar", r, 0f, 0f, 1f);
		TouchButton("Pause", ui.menuBar.transform, 9.5f, 5.3f, ui, "ShowMenuAction", touchLayer);
		ui.restartButton = TouchButton("Restart", ui.menuBar.transform, 9.5f, 4.2f, ui, "RestartMatchAction", touchLayer);
		ui.backToMenu = TouchButton("Main", ui.menuBar.transform, 9.5f, 3.1f, ui, "QuitToMainAction", touchLayer);
		ui.menu = Kit.Obj("PauseMenu", r, 0f, 0f, 0.2f);
		TouchButton("Resume", ui.menu.transform, 0f, 1.5f, ui, "HideMenuAction", touchLayer);
		TouchButton("MenuRestart", ui.menu.transform, 0f, 0f, ui, "RestartMatchAction", touchLayer);
		TouchButton("MenuQuit", ui.menu.transform, 0f, -1.5f, ui, "QuitToMainAction", touchLayer);
		ui.menu.SetActive(false);

		// The intro popup: mode, level number and the three trophy thresholds; scaled in by ShowPopup.
		GameObject popup = Kit.Obj("ChallengePopup", r, 0f, 0f, 0.5f);
		popup.layer = touchLayer;
		Kit.Box(popup, 4f, 4f, 0.1f);
		popup.transform.localScale = Vector3.zero;
		ui.popup = Kit.Add<SPChallengePopup>(popup);
		ui.popup.title = Kit.Label("PopupTitle", popup.transform, "", 0f, 1.2f);
		ui.popup.number = Kit.Label("PopupNumber", popup.transform, "", 0f, 0.6f);
		string[] trophies = { "Copper", "Silver", "Gold" };
		ui.popup.bias = new TextMesh[3];
		ui.popup.badges = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			ui.popup.badges[i] = Kit.Obj(trophies[i] + "Badge", popup.transform, -1.2f + i * 1.2f, -0.2f);
			Kit.Add<MeshRenderer>(ui.popup.badges[i]);
			ui.popup.bias[i] = Kit.Label(trophies[i], popup.transform, "", -1.2f + i * 1.2f, -0.8f);
		}

		// The powerup offer: a ball or 15 seconds for 100 coins; scaled in by ShowPowerupPopup.
		GameObject offer = Kit.Obj("PowerupPopup", r, 0f, 1f, 0.3f);
		offer.transform.localScale = Vector3.zero;
		ui.powerupPopup = Kit.Add<SPPowerupPopup>(offer);
		ui.powerupPopup.balls = Kit.Obj("BallOffer", offer.transform);
		Kit.Label("BallOfferText", ui.powerupPopup.balls.transform, "1 more ball for 100 coins", 0f, 1.5f);
		MouseButton("BuyBall", ui.powerupPopup.balls.transform, 0f, 0f, ui.powerupPopup, "PurchaseBalls");
		ui.powerupPopup.time = Kit.Obj("TimeOffer", offer.transform);
		Kit.Label("TimeOfferText", ui.powerupPopup.time.transform, "15 more seconds for 100 coins", 0f, 1.5f);
		MouseButton("BuyTime", ui.powerupPopup.time.transform, 0f, 0f, ui.powerupPopup, "PurchaseTime");
		MouseButton("NoBall", ui.powerupPopup.balls.transform, 0f, -1.5f, ui.powerupPopup, "Close");
		MouseButton("NoTime", ui.powerupPopup.time.transform, 0f, -1.5f, ui.powerupPopup, "Close");
		ui.powerupPopup.balls.SetActive(false);
		ui.powerupPopup.time.SetActive(false);

		ui.resultsPane = ResultPane(r, origin, touchLayer, ui);
		return root;
	}

	// The result pane: the score on the top bar, the next/retry/back buttons on the bottom bar, the coins award.
	private static SPResultPane ResultPane(Transform parent, Vector3 origin, int touchLayer, SPUIControl ui)
	{
		GameObject go = Kit.Obj("ResultPane", parent, 0f, 0f, 0.8f);
		SPResultPane p = Kit.Add<SPResultPane>(go);
		p.outOfScreenX = origin.x + 30f;
		p.bottomBarY = -3f;
		p.underlayScaleY = 4f;
		p.topBar = Kit.Obj("ResultTopBar", go.transform, 0f, 3f);
		Kit.Label("ResultScoreLabel", p.topBar.transform, "Score", -2f, 0f);
		p.goalsPlayer = Kit.Label("ResultScore", p.topBar.transform, "", 0f, 0f);
		p.goalsOpponentLabel = Kit.Label("ResultOpponentLabel", p.topBar.transform, "Opponent", 2f, 0f).gameObject;
		p.goalsOpponent = Kit.Label("ResultOpponentScore", p.topBar.transform, "", 4f, 0f);
		p.result = Kit.Add<MeshRenderer>(Kit.Obj("ResultBadge", p.topBar.transform, 0f, 1f));
		p.resultWinMat = MatchAssets.Mat("ResultWin");
		p.resultLoseMat = MatchAssets.Mat("ResultLose");
		p.labelsToFadeIn = new[] { p.goalsPlayer.gameObject, p.topBar.transform.GetChild(0).gameObject };
		p.underlay = Kit.Obj("ResultUnderlay", go.transform, 0f, 0f, 0.1f);
		Kit.Add<MeshRenderer>(p.underlay);

		p.bottomBar = Kit.Obj("ResultBottomBar", go.transform, 0f, -3f);
		p.nextChallenge = Kit.Obj("NextChallengeSlot", p.bottomBar.transform, 3f, 0f);
		GameObject next = Kit.Obj("NextChallenge", p.nextChallenge.transform);
		Kit.Box(next, 3f, 1f, 0.1f);
		next.layer = touchLayer;
		Kit.Add<SPNextLevel>(next);
		p.playAgain = Kit.Label("NextChallengeText", p.nextChallenge.transform, "Next challenge", 0f, 0f, -0.1f).gameObject;
		p.MPPlayAgain = TouchButton("Retry", p.bottomBar.transform, 0f, 0f, ui, "RestartMatchAction", touchLayer);
		TouchButton("Back", p.bottomBar.transform, -3f, 0f, ui, "LeaveGameAction", touchLayer);

		GameObject coins = Kit.Obj("CoinsAward", go.transform, 5f, 0f);
		coins.SetActive(false);
		p.coinsAward = Kit.Add<CoinsAward>(coins);
		p.coinsAward.control = go;
		p.coinsAward.points = Kit.Label("CoinsAwarded", coins.transform, "", 0f, 1f);
		p.coinsAward.vault = Kit.Obj("Vault", coins.transform, -2f, 5f).transform;
		GameObject coin = Kit.Prefab("Coin");
		Kit.Add<MeshRenderer>(coin);
		p.coinsAward.coin = coin.transform;
		return p;
	}

	// A labelled button that STouchSCamController touches: SPMenuButton calls the SPUIControl method by name.
	private static GameObject TouchButton(string name, Transform parent, float x, float y, SPUIControl ui, string method, int touchLayer)
	{
		GameObject go = Kit.Label(name, parent, name, x, y).gameObject;
		Kit.Box(go, 2f, 1f, 0.1f);
		go.layer = touchLayer;
		SPMenuButton b = Kit.Add<SPMenuButton>(go);
		b.control = ui;
		b.methodToCall = method;
		return go;
	}

	// A labelled button that the mouse presses (Button.OnMouseDown), seen by the UI camera.
	private static GameObject MouseButton(string name, Transform parent, float x, float y, MonoBehaviour control, string method)
	{
		GameObject go = Kit.Label(name, parent, name, x, y).gameObject;
		Kit.Box(go, 3f, 1f, 0.1f);
		go.layer = UiLayer;
		Button b = Kit.Add<Button>(go);
		b.control = control;
		b.methodToCall = method;
		return go;
	}
}
