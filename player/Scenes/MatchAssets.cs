// The prefabs and anchors that Initializator instantiates and wires, shared by "GameScene" and the stadium scenes:
// results models, the game-scene assets (Ball, BallOpponent, Keeper, Shooter), coin-flip models, the penalty UI
// (UIControl with SwipeController, MatchStatus, OverlaySlider, PowerIndicator...), the anchors, the shadows and the
// controller objects. Entry point: MatchAssets.Fill(initializator, uiOrigin), after MatchAssets.Layers().
using UnityEngine;

public static class MatchAssets
{
	// The project's layers (the layer table): "UI" is Unity's own 5.
	public const int KeeperLayer = 8, FieldLayer = 20, CamWallLayer = 21, SwipeLayer = 22, PauseLayer = 23;

	// Where the ball is placed first (Ball.Reset then moves it to z = maxZPos and a random x).
	public static readonly Vector3 BallStart = new Vector3(0f, 0.2f, 30f);

	private static GameObject resultsModels, gameSceneAssets, coinFlipModels, uiPenalty;
	private static Vector3 uiPenaltyOrigin;
	private static Transform ballShadow, playerShadow;

	public static void Layers()
	{
		LayerMask.SetLayerName(KeeperLayer, "Keeper");
		LayerMask.SetLayerName(FieldLayer, "Field");
		LayerMask.SetLayerName(CamWallLayer, "CamWall");
		LayerMask.SetLayerName(SwipeLayer, "Swipe");
		LayerMask.SetLayerName(PauseLayer, "PauseButton");
	}

	// Sets the Initializator's prefabs, anchors, controller objects, uniforms, ball materials and shadow
	// controller. The penalty UI is laid out around uiOrigin, in front of an orthographic UI camera looking
	// along +z (its swipe area, on layer "Swipe", 5 units behind the origin).
	public static void Fill(Initializator init, Vector3 uiOrigin)
	{
		Prefabs(uiOrigin);
		init.resultsModelsPrefab = resultsModels;
		init.gameSceneAssetsPrefab = gameSceneAssets;
		init.coinFlipModelsPrefab = coinFlipModels;
		init.uiPenaltyPrefab = uiPenalty;
		init.controlObject = Kit.Obj("_GameController");
		init.levelObject = Kit.Obj("_LevelController");

		Transform models = Kit.Obj("MatchModels").transform;
		init.resultsModelsAnchor = Kit.Obj("ResultsModelsAnchor", models, 0f, 0f, 70f).transform;
		init.coinFlipAnchor = Kit.Obj("CoinFlipAnchor", models, 0f, 0f, 20f).transform;

		init.uniforms = new Uniforms { shooterMat = Mat("Shooter"), keeperMat = Mat("Keeper"), resultsMat = Mat("Results") };
		init.ballMats = new[] { Mat("BallPlayer"), Mat("BallOpponent") };

		ShadowController shadows = Kit.Add<ShadowController>(Kit.Obj("ShadowController"));
		shadows.ballShadow = ballShadow;
		shadows.playerShadow = playerShadow;
		shadows.floorY = 0.01f;
		init.shadowController = shadows;
	}

	public static Material Mat(string name)
	{
		Material m = new Material(Shader.Find("Diffuse"));
		m.name = name;
		return m;
	}

	private static void Prefabs(Vector3 uiOrigin)
	{
		if (gameSceneAssets == null)
		{
			ResultsModelsPrefab();
			GameSceneAssetsPrefab();
			CoinFlipModelsPrefab();
			ballShadow = Kit.Prefab("BallShadow").transform;
			playerShadow = Kit.Prefab("PlayerShadow").transform;
		}
		if (uiPenalty == null || uiPenaltyOrigin != uiOrigin)
		{
			uiPenaltyOrigin = uiOrigin;
			UiPenaltyPrefab(uiOrigin);
		}
	}

	private static void ResultsModelsPrefab()
	{
		resultsModels = Kit.Prefab("ResultsModels");
		ResultsModels r = Kit.Add<ResultsModels>(resultsModels);
		r.player = Kit.Add<Animator>(Kit.Obj("Player", resultsModels.transform));
		r.restartNotice = Kit.Obj("RestartNotice", resultsModels.transform);
		r.opponentLeftNotice = Kit.Obj("OpponentLeftNotice", resultsModels.transform);
	}

	private static void CoinFlipModelsPrefab()
	{
		coinFlipModels = Kit.Prefab("CoinFlipModels");
		CoinFlipModels c = Kit.Add<CoinFlipModels>(coinFlipModels);
		c.coinFlipPlayerMat = Mat("CoinPlayer");
		c.coinFlipOpponentMat = Mat("CoinOpponent");
		GameObject referee = Kit.Obj("Referee", coinFlipModels.transform);
		Kit.Add<Animator>(referee);
		c.refereeAnim = Kit.Add<CoinFlipAnim>(referee);
		c.refereeAnim.coinFlipAnim = Kit.Add<Animation>(Kit.Obj("Coin", coinFlipModels.transform));
	}

	// The ball (named and tagged "Ball"), the opponent's ball, the keeper and the shooter.
	private static void GameSceneAssetsPrefab()
	{
		gameSceneAssets = Kit.Prefab("GameSceneAssets");
		GameSceneAssets a = Kit.Add<GameSceneAssets>(gameSceneAssets);
		Transform root = gameSceneAssets.transform;

		GameObject ball = Kit.Obj("Ball", root, BallStart.x, BallStart.y, BallStart.z);
		ball.tag = "Ball";
		Kit.Add<Rigidbody>(ball);
		Kit.Add<SphereCollider>(ball).radius = 0.15f;
		Kit.Add<TrailRenderer>(ball);
		a.ball = Kit.Add<Ball>(ball);
		a.ball.thruster = Kit.Obj("Thruster", ball.transform);
		a.ball.thruster.SetActive(false);
		a.ball.powerBoostPart = Kit.Obj("PowerBoost", ball.transform);
		a.ball.powerBoostPart.SetActive(false);
		BallTrack track = Kit.Add<BallTrack>(ball);
		track.lm = 1 << FieldLayer;
		track.lmField = 1 << FieldLayer;

		GameObject opponent = Kit.Obj("BallOpponent", root, 1f, BallStart.y, BallStart.z);
		Kit.Add<Rigidbody>(opponent);
		a.ballOpponent = Kit.Add<Ball>(opponent);

		GameObject keeper = Kit.Obj("Keeper", root, 0f, 0f, 59f);
		keeper.layer = KeeperLayer;
		Kit.Add<Animation>(keeper);
		a.keeper = Kit.Add<Keeper>(keeper);
		a.keeper.hips = Kit.Obj("KeeperHips", keeper.transform, 0f, 1f, 0f).transform;

		GameObject shooter = Kit.Obj("Shooter", root, -1f, 0f, 28f);
		shooter.tag = "Shooter";
		Kit.Add<Animation>(shooter);
		a.shooter = Kit.Add<Shooter>(shooter);
		a.shooter.hips = Kit.Obj("ShooterHips", shooter.transform, 0f, 1f, 0f).transform;
		Kit.Add<SkinnedMeshRenderer>(Kit.Obj("ShooterMesh", shooter.transform));
	}

	// The penalty UI: UIControl (tagged "UIControl") with the swipe area under swipeCanvas, the match status with
	// five result balls a side, the sliding message, the power bar and the overlays.
	private static void UiPenaltyPrefab(Vector3 origin)
	{
		uiPenalty = Kit.Prefab("UIPenalty");
		uiPenalty.tag = "UIControl";
		uiPenalty.layer = 5;
		uiPenalty.transform.position = origin;
		Transform root = uiPenalty.transform;
		UIControl ui = Kit.Add<UIControl>(uiPenalty);

		ui.swipeCanvas = Kit.Obj("SwipeCanvas", root);
		GameObject swipe = Kit.Obj("SwipeControl", ui.swipeCanvas.transform, 0f, 0f, 5f);
		swipe.tag = "SwipeControl";
		swipe.layer = SwipeLayer;
		Kit.Box(swipe, 40f, 20f, 0.1f);
		ui.swipeControl = Kit.Add<SwipeController>(swipe);

		GameObject status = Kit.Obj("MatchStatus", root, 0f, 5f, 1f);
		MatchStatus ms = Kit.Add<MatchStatus>(status);
		ms.ballResultLeft = new Renderer[5];
		ms.ballResultRight = new Renderer[5];
		for (int i = 0; i < 5; i++)
		{
			ms.ballResultLeft[i] = Kit.Add<MeshRenderer>(Kit.Obj("ResultLeft" + i, status.transform, -6f + i * 0.6f, 0f, 0f));
			ms.ballResultRight[i] = Kit.Add<MeshRenderer>(Kit.Obj("ResultRight" + i, status.transform, 3.6f + i * 0.6f, 0f, 0f));
		}
		ms.currentBall = Kit.Add<MeshRenderer>(Kit.Obj("CurrentBall", status.transform));
		ms.ballGoalMat = Mat("BallGoal");
		ms.ballMissMat = Mat("BallMiss");
		ms.ballPendingMat = Mat("BallPending");
		ms.nationNameLeft = Kit.Label("NationLeft", status.transform, "", -7f, 0f, 0f);
		ms.nationNameRight = Kit.Label("NationRight", status.transform, "", 7f, 0f, 0f);
		ms.roundTM = Kit.Label("Round", status.transform, "1", 0f, 0f, 0f);
		ms.left = ms.nationNameLeft.transform;
		ms.right = ms.nationNameRight.transform;
		ui.matchStatus = ms;

		InMatchMenu(ui, root);
		// The swap control, where the match status is (Toggle shows one of the two); UIControl.Init hides it.
		ui.trainingSwap = MenuEntry("TrainingSwap", root, "Swap sides", 0f, 5f, 1f, ui, "SwapSidesAction");

		GameObject slider = Kit.Obj("Slider", root, 0f, 2f, 1f);
		OverlaySlider os = Kit.Add<OverlaySlider>(slider);
		os.slider = Kit.Obj("SliderPanel", slider.transform, 5f, 0f, 0f);
		os.messageTM = Kit.Label("SliderMessage", os.slider.transform, "");
		ui.slider = os;

		GameObject power = Kit.Obj("PowerIndicator", root, -9f, -3f, 1f);
		PowerIndicator pi = Kit.Add<PowerIndicator>(power);
		pi.bar = Kit.Obj("PowerBar", power.transform).transform;
		pi.barMat = Mat("PowerBar");
		ui.powerIndicator = pi;

		ui.resultsPane = Kit.Add<ResultsPane>(Kit.Obj("ResultsPane", root, 0f, 0f, 1f));
		ui.waitingForOpponentOverlay = Overlay("WaitingForOpponent", root);
		ui.opponentForfeitedOverlay = Overlay("OpponentForfeited", root);
		ui.youForfeitedOverlay = Overlay("YouForfeited", root);
		ui.loadingOverlay = Overlay("LoadingOverlay", root);
	}

	// The in-match menu: MenuButton scripts (OnTouchDown from the touch router, so on the swipe layer, in front of
	// the swipe area) call UIControl's actions by name; the bets popup that ShowMenuAction hides first.
	private static void InMatchMenu(UIControl ui, Transform root)
	{
		ui.menuButton = MenuEntry("MenuButton", root, "Menu", -9.5f, 5f, 3f, ui, "ShowMenuAction");
		ui.menu = Kit.Obj("Menu", root, 0f, 0f, 1f);
		string[] names = { "Resume", "Restart", "QuitToMain" };
		string[] actions = { "HideMenuAction", "RestartMatchAction", "QuitToMainAction" };
		for (int i = 0; i < names.Length; i++)
			MenuEntry(names[i], ui.menu.transform, names[i], 0f, 3f - 2f * i, 0f, ui, actions[i]);
		ui.menu.SetActive(false);
		BetsPopup bets = Kit.Add<BetsPopup>(Kit.Obj("BetsPopup", root, -2f, -2f, 2f));
		bets.betTitle = Kit.Obj("BetTitle", bets.transform);
		bets.betValue = Kit.Label("BetValue", bets.transform, "");
		bets.isAccepted = Kit.Label("BetAccepted", bets.transform, "");
		ui.betsPopup = bets;
	}

	private static GameObject MenuEntry(string name, Transform parent, string text, float x, float y, float z, UIControl ui, string action)
	{
		GameObject go = Kit.Label(name, parent, text, x, y, z).gameObject;
		go.layer = SwipeLayer;
		Kit.Box(go, name == "MenuButton" ? 1f : 4f, 1f, 0.1f);
		MenuButton b = Kit.Add<MenuButton>(go);
		b.control = ui;
		b.methodToCall = action;
		return go;
	}

	private static GameObject Overlay(string name, Transform parent)
	{
		GameObject go = Kit.Obj(name, parent, 0f, 0f, 0.5f);
		go.SetActive(false);
		return go;
	}
}
