// What the stadium scenes add for the penalty match, the championship match and the tutorial (GameControllerPenalty and
// GameControllerTutorial), on top of the shared prefabs (MatchAssets): the keeper's body that the ball can hit,
// the results pane with its coins award, and the match's views tagged MainCamera like the shooter's (Camera.main
// while the keeper's, coin-flip or results view is on). Entry point: StadiumPenalty.Build(initializator), from StadiumScene.Build.
// The keeper stands at z 59 in front of the goal bands (z 59.1..60.1, between the uprights at x -2..2, y 3..13),
// where the code's kicks cross at a height of 2 to 9; its dive (Keeper.MoveToShotPosition) moves it along x.
using UnityEngine;

public static class StadiumPenalty
{
	public static void Build(Initializator init)
	{
		foreach (Camera view in new[] { init.cams.keeperCam, init.cams.coinFlipCam, init.cams.matchResultsCam, init.cams.stadiumCam })
			view.gameObject.tag = "MainCamera";
		KeeperBody(init.gameSceneAssetsPrefab.GetComponent<GameSceneAssets>().keeper);
		ResultsPane(init.uiPenaltyPrefab.GetComponent<UIControl>());
	}

	// A Keeper trigger on the "Keeper" layer (Ball.OnTriggerEnter pushes the ball back off it), ahead of the bands.
	// Only the penalty and tutorial controllers keep the keeper (Initializator), so other modes never meet it.
	private static void KeeperBody(Keeper keeper)
	{
		if (keeper.GetComponentInChildren<GameTrigger>() != null) return;
		GameObject body = Kit.Obj("KeeperBody", keeper.transform, 0f, 5f, -0.4f);
		Kit.Box(body, 2f, 10f, 0.6f, true);
		Kit.Add<GameTrigger>(body).type = GameTrigger.Type.Keeper;
	}

	// The end-of-match pane inside the penalty UI prefab: bars, underlay, win/lose art, the seven counts (revealed
	// by AppearCoroutine), play again / back to menu (MenuButton, touched through the swipe layer), the try again
	// label (the loss's counterpart of the win art) and the coins award with its vault and coin prefab.
	private static void ResultsPane(UIControl ui)
	{
		ResultsPane rp = ui.resultsPane;
		if (rp.rounds != null) return;
		Transform t = rp.transform;
		rp.topBar = Part("ResultsTopBar", t, 0f, 4.5f);
		rp.bottomBar = Part("ResultsBottomBar", t, 0f, -2f);
		rp.underlay = Part("ResultsUnderlay", t, 0f, 1f, 0.2f);
		rp.outOfScreenX = GameScene.UiOrigin.x + 30f;
		rp.bottomBarY = -2.5f;
		rp.underlayScaleY = 1f;
		rp.result = Part("MatchResult", t, 0f, 4f).GetComponent<Renderer>();
		rp.resultWinMat = MatchAssets.Mat("ResultWon");
		rp.resultLoseMat = MatchAssets.Mat("ResultLost");
		rp.rounds = Kit.Label("ResultRounds", t, "", 0f, 3f, -0.1f);
		rp.goalsPlayer = Kit.Label("ResultGoalsPlayer", t, "", -3f, 2f, -0.1f);
		rp.goalsOpponent = Kit.Label("ResultGoalsOpponent", t, "", 3f, 2f, -0.1f);
		rp.savesPlayer = Kit.Label("ResultSavesPlayer", t, "", -3f, 1f, -0.1f);
		rp.savesOpponent = Kit.Label("ResultSavesOpponent", t, "", 3f, 1f, -0.1f);
		rp.missesPlayer = Kit.Label("ResultMissesPlayer", t, "", -3f, 0f, -0.1f);
		rp.missesOpponent = Kit.Label("ResultMissesOpponent", t, "", 3f, 0f, -0.1f);
		rp.labelsToFadeIn = new[] { rp.rounds.gameObject, rp.goalsPlayer.gameObject, rp.goalsOpponent.gameObject,
			rp.savesPlayer.gameObject, rp.savesOpponent.gameObject, rp.missesPlayer.gameObject, rp.missesOpponent.gameObject };
		rp.playAgain = Button("PlayAgain", t, "Play again", 0f, -4f, ui, "RestartMatchAction");
		rp.backToMenu = Button("BackToMenu", t, "Menu", 0f, -4f, ui, "QuitToMainAction");
		rp.tryAgain = Kit.Label("TryAgain", t, "Try again", 5f, -4f, -0.3f).gameObject;
		rp.shareDialogObject = Kit.Obj("ShareDialog", t);
		rp.shareDialogObject.SetActive(false);

		GameObject award = Kit.Obj("CoinsAward", t, 7f, 1f, -0.2f);
		CoinsAward ca = Kit.Add<CoinsAward>(award);
		ca.control = Kit.Obj("CoinsAwardVisual", award.transform);
		ca.points = Kit.Label("CoinsAwarded", ca.control.transform, "", 0f, -1f);
		ca.vault = Part("Vault", award.transform, -2f, 5f).transform;
		GameObject coin = Kit.Prefab("Coin");
		Kit.Add<MeshRenderer>(coin);
		ca.coin = coin.transform;
		award.SetActive(false);
		rp.coinsAward = ca;
	}

	private static GameObject Part(string name, Transform parent, float x, float y, float z = 0f)
	{
		GameObject go = Kit.Obj(name, parent, x, y, z);
		Kit.Add<MeshRenderer>(go);
		return go;
	}

	// A MenuButton (OnTouchDown from the touch router, on the swipe layer, in front of the swipe area).
	private static GameObject Button(string name, Transform parent, string text, float x, float y, UIControl ui, string action)
	{
		GameObject go = Kit.Label(name, parent, text, x, y, -0.3f).gameObject;
		go.layer = MatchAssets.SwipeLayer;
		Kit.Box(go, 4f, 1f, 0.1f);
		MenuButton b = Kit.Add<MenuButton>(go);
		b.control = ui;
		b.methodToCall = action;
		return go;
	}
}
