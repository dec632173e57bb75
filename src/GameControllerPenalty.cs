/*
 * Runs a penalty shootout between the player and a computer side. A random coin flip picks who
 * shoots first, and each round has two turns with roles swapped between them, for roundNum rounds
 * plus extra rounds while the score is level. Swipes become a ShotInfo for the ball or a dive for
 * the keeper, ball triggers set shotResult, and TurnResult books that result into matchInfo. Steps
 * are chained with Invoke delays: the kick comes 1.55 s after the shot, the slider 0.7 s after the
 * result, and the next turn 0.5 s later. For this reason RestartMatch and role swaps cancel
 * pending callbacks by name before starting again.
 */
using UnityEngine;

public class GameControllerPenalty : GameControllerBase {	
	/// <summary>
	/// Static, so it is shared by all instances. ShootAfterDelay sets it true when the ball is
	/// fired, and Reset clears it.
	/// </summary>
	static public bool go = false;
	
	public Shooter shooter;
	public Uniforms uniforms;
	
	/// <summary>
	/// Only Shooter or Keeper is ever assigned here. initialRole keeps the coin-flip result while
	/// currentRole changes every turn.
	/// </summary>
	protected GameRole currentRole = GameRole.Shooter;
	protected GameRole initialRole = GameRole.Shooter;
	
	protected int roundNum = 5;
	/// <summary>
	/// Counts turns within a round. StartRound sets it to 0, FinishTurn increments it, and the
	/// round ends after the second turn.
	/// </summary>
	protected int currentTurn;
	
	protected ShotResult shotResult;
	
	protected ShotInfo lastShotInfo;
	
	protected MatchInfo matchInfo;
	
	private float savedTimescale = 1.0f;
	
	/// <summary>
	/// Set true once a turn's result is booked. BallHit ignores every trigger while it is set, and
	/// StartTurn clears it.
	/// </summary>
	protected bool turnEnded;
	protected bool isLastRound;
	protected bool isLastTurn;
	protected bool playerTurnToShoot;
	
	public CoinFlipModels coinFlipModels;
	
	public VariableEnvElement envElement;
	
	public UIControl ui;
	
	public Animator animator;
	
	protected TimescaleInterpolator timescaleInterpolator;
	
	public virtual void Init (MatchInfo matchInfo) {		
		this.matchInfo = matchInfo;
		
		base.InitMatch(matchInfo);
		
		ui.Init(matchInfo);
		InitUniforms();
		
		cams.Reset();
		
		
		InitTimescaleInterpolator();
		
		coinFlipModels.Init();
		
		InitMatch();
		
		RegisterForChallengeEvents();
	}
	
	void OnDestroy() {
		UnregisterFromMultiEvents();
	}
	
	private void InitUniforms() {
		uniforms.Init(matchInfo);
	}
	
	protected void InitTimescaleInterpolator() {
		timescaleInterpolator = TimescaleInterpolator.Create();
		timescaleInterpolator.transform.parent = transform;
	}
	
	protected void InitMatch() {
		matchInfo.Reset();
		ui.Reset();
		
		SetTimescale(1.0f);
		
		resultsModels.Disable();
		
		isReadyForSwipe = false;
		
		isLastTurn = isLastRound = false;
		
		InitRound();
		
		cams.Reset();
	}
	
	protected void InitRound() {
		currentTurn = 1;
		
		InitTurn();
	}
	
	protected void InitTurn() {
		shotResult = ShotResult.InProgress;
	}
	
	void Start () {		
		CoinFlipPlay();
	}
	
	public override bool SwipeStarted () { 
		if (isReadyForSwipe && currentRole == GameRole.Shooter) {
		}
		return isReadyForSwipe;
	}
	
	public override void SwipeCancelled () {
		if (isReadyForSwipe && currentRole == GameRole.Shooter) {
		}
	}
	
	/// <summary>
	/// Clearing isReadyForSwipe first makes any further swipe in the same turn do nothing. The role
	/// decides whether the swipe becomes a shot or a keeper dive.
	/// </summary>
	public override void Swipe(Vector2 swipeVector, float swipeTime) {
		if (isReadyForSwipe) {
			isReadyForSwipe = false;
			
			if (currentRole == GameRole.Shooter) {
				LaunchBall(swipeVector, swipeTime);
			} else if (currentRole == GameRole.Keeper) {
				LaunchKeeper(swipeVector, swipeTime);
			}
		} else {
		}
	}
	
	protected ShotInfo CreateShotInfo (Vector2 launchVector, float launchTime) {
		return CreateShotInfo(launchVector.x, launchVector.y, launchTime);
	}
	
	/// <summary>
	/// Builds the kick velocity. Direction comes from the swipe's left/right share and its height
	/// above 70, and speed comes from the swipe time.
	/// </summary>
	protected ShotInfo CreateShotInfo (float launchVectorX, float launchVectorY, float launchTime) {
		
		float launchVectorLength = Mathf.Sqrt(launchVectorX * launchVectorX + launchVectorY * launchVectorY);
		// It represents left/right direction.
		float curlXFactor = ((launchVectorX) / launchVectorLength) * 150.0f;

		// Only the part of launchVectorY between 70 and 240 adds lift. For example, 120 gives 0.6
		// * 50 = 30, anything at or below 70 gives 0, and anything above 240 gives 102.
		float curlYFactor = 0.6f * Mathf.Clamp(launchVectorY - 70.0f, 0.0f, 170.0f);
		float zAxisDirField = 300.0f;

		Vector3 baseShotDirection = new Vector3(curlXFactor, curlYFactor, zAxisDirField);
		// After normalizing, the length is 220 * (1.5 - launchTime / 2). A 0.4 s swipe gives 286
		// and a 1 s swipe gives 220. A vector of (100, 0) gives direction (150, 0, 300), which is
		// about (0.447, 0, 0.894) once normalized.
		baseShotDirection /= baseShotDirection.magnitude;
		baseShotDirection *= 1.5f - launchTime / 2f;
		baseShotDirection *= 220.0f;
		
		// The shot is rotated by the ShooterCam's yaw. If no MainCamera-tagged object has that
		// name, the yaw stays 0.
		float shooterCamYaw = 0f;
		GameObject[] cameras =  GameObject.FindGameObjectsWithTag("MainCamera");
		for (int i = 0; i < cameras.Length; i++)
		{
			if (cameras[i].name.Equals ("ShooterCam"))
			{
				shooterCamYaw = cameras[i].transform.rotation.eulerAngles.y;
				break;
			}
		}
		Quaternion shootAngle = Quaternion.Euler(0.0f, shooterCamYaw, 0.0f);
		baseShotDirection = shootAngle * baseShotDirection;
		
		return new ShotInfo(baseShotDirection);
	}
	
	public void LaunchBall (Vector2 launchVector, float launchTime) {
		lastShotInfo = CreateShotInfo(launchVector, launchTime);
		
		ShotInfoReceived(lastShotInfo);
	}
	
	
	/// <summary>
	/// Opponent shot with x in [-125, 125], y in [144, 216] and time in [0.2, 0.5]. Because y
	/// always exceeds 70, every random shot gets some lift.
	/// </summary>
	public void LaunchRandomBall () {
		ShotInfoReceived(CreateShotInfo(new Vector2(500f * Random.Range(-0.25f, 0.25f), 240f * Random.Range(0.6f, 0.9f)), Random.Range(0.2f, 0.5f)));
	}
	
	/// <summary>
	/// Stops the interpolator and forces normal speed, so a dive swiped while time is slowed or
	/// frozen plays at full speed.
	/// </summary>
	protected void LaunchKeeper (Vector2 launchVector, float launchTime) {
		LaunchKeeper(launchVector.x, launchVector.y, launchTime);
		
		timescaleInterpolator.Stop();
		Time.timeScale = 1f;
	}
	
	public void LaunchKeeper (float launchVectorX, float launchVectorY, float launchTime) {
		isReadyForSwipe = false;
		
		// Mirrors x and maps it into [-0.83, 0.83], and maps y into [-0.24, 0.96]. For example, a
		// swipe of (100, 100) gives -150 / 300 = -0.5 and 150 / 250 = 0.6.
		keeper.MoveToShotPosition(-Mathf.Clamp(launchVectorX * 1.5f, -250f, 250f) / 300f, Mathf.Clamp(launchVectorY * 1.5f, -60, 240) / 250f);
	}
	
	public void LaunchRandomKeeper () {
	}
	
	public void SwapRoles () {
		if (currentRole == GameRole.Keeper) {
			SetRole(GameRole.Shooter);
		} else if (currentRole == GameRole.Shooter)
			SetRole(GameRole.Keeper);
	}
	
	/// <summary>
	/// The pending opponent shot and end-of-turn slider are cancelled before StartTurn, so they
	/// cannot act on the new turn.
	/// </summary>
	public virtual void SwapRolesAndRestart () {
		GameObject swipeLayer = GameObject.FindGameObjectWithTag("SwipeControl");
		swipeLayer.GetComponent<SwipeController>().StopSpinAfterDelay();
		
		SwapRoles();
		
		CancelInvoke("LaunchRandomBall");
		CancelInvoke("FinishTurnWithSlider");
		StartTurn();
		Reset();
	}
	
	protected void SetRole (GameRole role) {
		if (role == GameRole.Keeper) {
			currentRole = GameRole.Keeper;
			cams.EnableKeeperCam();
			envElement.EnvChangeForKeeper();
			uniforms.SwapForOpponentShooter();
		} else {
			currentRole = GameRole.Shooter;
			cams.EnableShooterCam();
			uniforms.SwapForPlayerShooter();
		}
	}
	
	protected void CoinFlipPlay () {
		// An even truncated value of Random.value * 100 means heads, which makes the player shoot
		// first.
		CoinFlipPlay(((int)(Random.value * 100f) % 2) == 0);
	}
	
	protected void CoinFlipPlay (bool heads) {
		coinFlipModels.Toggle(true);
		coinFlipModels.refereeAnim.SetAnim(0);
		
		cams.EnableCoinFlipCam();
		
		CoinFlipResult(heads);
		
		// The match starts 7 s later. RestartMatch cancels this call by name before flipping
		// again.
		Invoke("CoinFlipFinished", 7f);
	}
	
	protected virtual void CoinFlipResult (bool heads) {
		coinFlipModels.refereeAnim.SetQueuedAnim(heads ? 1 : 2);
		
		currentRole = initialRole = heads ? GameRole.Shooter : GameRole.Keeper;
	}
	
	protected void CoinFlipFinished () {
		StartMatch();
	}
	
	protected virtual void StartTurn () {
		shotResult = ShotResult.InProgress;
		
		turnEnded = false;
		
		// Since only Shooter and Keeper are ever assigned, this reduces to currentRole == Shooter,
		// so the UI highlights the player's ball whenever the player shoots.
		bool playerRound = (currentRole == initialRole && currentRole != GameRole.Keeper) || (currentRole != initialRole && currentRole == GameRole.Shooter);

		ui.matchStatus.HighlightNextBall(playerRound, matchInfo.round);
		
		if (currentRole == GameRole.Shooter) {
			StartTurnForShooter();
		} else {
			StartTurnForKeeper();
		}
		
		CancelInvoke("TurnTimeout");
		
		ui.slider.SlideBack(0);
		
		ui.swipeCanvas.SetActive(true);
	}
	
	protected virtual void StartTurnForShooter () {
		isReadyForSwipe = true;
	}
	
	protected virtual void StartTurnForKeeper () {
		isReadyForSwipe = false;
		
		// On keeper turns the opponent shoots one second later. The player's swipe opens only when
		// ShotInfoReceived runs.
		this.Reinvoke("LaunchRandomBall", 1f);
	}
	
	protected virtual void StartRound () {
		currentTurn = 0;
		
		StartTurn();
	}
	
	protected virtual void StartMatch () {		
		coinFlipModels.Toggle(false);
		
		ui.Toggle(true);
		SetRole(currentRole);
		
		Reset();
		
		StartRound();
	}
	
	/// <summary>
	/// InitMatch runs first. Every named callback that could still be pending is then cancelled so
	/// nothing from the old match fires into the new one, and turnEnded blocks ball triggers until
	/// the next StartTurn.
	/// </summary>
	public virtual void RestartMatch () {
		InitMatch();
		timescaleInterpolator.Stop();
		CancelInvoke("TurnTimeout");
		CancelInvoke("LaunchRandomBall");
		CancelInvoke("ShootAfterDelay");
		CancelInvoke("FinishTurnWithSlider");
		CancelInvoke("FinishTurn");
		CancelInvoke("CoinFlipFinished");
		turnEnded = true;
		CoinFlipPlay();
	}
	
	/// <summary>
	/// Runs 1 s after a post hit or a stopped ball. A goal or save set in the meantime is kept.
	/// </summary>
	void TurnTimeout () {
		if (shotResult == ShotResult.InProgress) {
			shotResult = ShotResult.TimedOut;
		}
		
		TurnResult();
	}
	
	
	protected virtual void TurnResult () {
		CancelInvoke("TurnTimeout");
		CancelInvoke("FinishTurn");
		
		turnEnded = true;
		
		// Like StartTurn's check, playerShoot is true exactly when currentRole is Shooter.
		bool playerRound = currentRole == initialRole;
		bool playerShoot = playerRound && currentRole != GameRole.Keeper || !playerRound && currentRole == GameRole.Shooter;
		
		// Anything but a save or a goal counts as a miss for the side that shot, including a post
		// hit or an unfinished turn. A save goes to the saves counter of the side that shot.
		if (shotResult == ShotResult.InProgress || shotResult == ShotResult.Miss || shotResult == ShotResult.Gate || shotResult == ShotResult.TimedOut) {
			ui.TurnResult(playerShoot, matchInfo.round, false);
			if (playerShoot) {
				matchInfo.playerMisses++;
			} else {
				matchInfo.opponentMisses++;
			}
		} else if (shotResult == ShotResult.Save) {
			ui.TurnResult(playerShoot, matchInfo.round, false);
			if (playerShoot) {
				matchInfo.playerSaves++;
			} else  {
				matchInfo.opponentSaves++;
			}
		} else if (shotResult == ShotResult.Goal) {
			ui.TurnResult(playerShoot, matchInfo.round, true);
			if (playerShoot) {
				matchInfo.playerGoals++;
			} else  {
				matchInfo.opponentGoals++;
			}
		}
		
		// True on the second turn of a round. StartRound sets currentTurn to 0, so the first turn
		// reads 0 + 1 = 1. FinishTurn then makes it 1, and the second turn reads 1 + 1 = 2.
		isLastTurn = currentTurn + 1 == 2;
		
		// Read before FinishRound increments round. With roundNum 5, round 4 gives 4 + 1 >= 5, so
		// that round ends the match unless the score is level. Training matches never reach a last
		// round.
		isLastRound = matchInfo.round + 1 >= roundNum && !matchInfo.isTraining;
		
		Invoke("FinishTurnWithSlider", 0.7f);
	}

	void FinishTurnWithSlider () {
		ui.slider.SlideAndPause(0.8f);
		Invoke("FinishTurn", 0.5f);
		ui.swipeCanvas.SetActive(false);
	}
	
	protected virtual void FinishTurn () {
		// Roles swap every turn, so each round gives both sides one shot.
		currentTurn++;
	
		SwapRoles();
		
		Reset();
		keeper.Reset();
		
		if (isLastTurn) {
			FinishRound();
		} else {
			StartTurn();
		}
	}
	
	protected virtual void FinishRound () {
		// Incremented before the draw check. Because isLastRound stays true as round keeps
		// growing, each extra round checks for a draw again.
		matchInfo.round++;
		
		if (isLastRound) {
			if (matchInfo.CheckForDraw()) {
				ExtraRound();
			} else {
				FinishMatch();
			}
		} else {
			StartRound();
		}
	}
	
	protected void ExtraRound () {
		AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Tie breaker!");
		ui.StartExtraRound();
		StartRound();
	}
	
	protected virtual void FinishMatch () {
		if (!matchInfo.CheckForDraw()) {
			CancelInvoke("FinishTurn");
			
			resultsModels.Enable(matchInfo.HasPlayerWon());
			ui.ShowMatchResults(matchInfo, !matchInfo.isChampionship);
			
			ui.slider.SlideBack(0f);
			if (matchInfo.HasPlayerWon())
			{
				AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Did I win?");
				// round only passes roundNum after at least one extra round.
				if (matchInfo.round > roundNum)
					AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Hope smasher");
			}
			else
				AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "It's judge's fault!");
			cams.EnableMatchResultsCam();
			
			// Championship reward: 30 coins when the phase advances on a win, 5 for a win that
			// does not advance, and nothing for a loss.
			if (matchInfo.isChampionship && Global.championship != null) {
				int coinsEarned = matchInfo.playerGoals - matchInfo.opponentGoals;
				if (coinsEarned < 0)
					coinsEarned = 0;
				
				bool nextPhase = Global.championship.AdvancePhase(matchInfo.playerGoals, matchInfo.opponentGoals);
				if (nextPhase && matchInfo.HasPlayerWon()) {
					AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "I'm number one!");
					Global.Currency += 30;
					ui.resultsPane.coinsAward.AwardPlayer(30);
				} else if (!nextPhase && matchInfo.HasPlayerWon()) {
					Global.Currency += 5;
					ui.resultsPane.coinsAward.AwardPlayer(5);
				}
			}
		} else {
			ExtraRound();
		}
	}
	
	public void Pause () {
		savedTimescale = Time.timeScale;
		Time.timeScale = 0f;
	}
	
	public void Resume ()	{
		Time.timeScale = savedTimescale;
	}
	
	/// <summary>
	/// Returns time and physics to normal speed, clears go, and cancels a kick that was scheduled
	/// but not yet fired.
	/// </summary>
	public virtual void Reset () {
		SetTimescale(1.0f);
		Time.fixedDeltaTime = baseFixedDeltaTime;
		go = false;
		
		ball.Reset();
		shooter.Reset();
		
		cams.ShooterCamPlay(0);
		
		CancelInvoke("ShootAfterDelay");
	}
	
	public override void BallHit (GameTrigger.Type triggerType) {
		// Triggers that arrive after the result is booked are ignored.
		if (!turnEnded) {
			switch (triggerType) {
			case GameTrigger.Type.Goal:
				BallHitGoal();
				break;
			
			case GameTrigger.Type.Gate:
				BallHitGate();
				break;
				
			case GameTrigger.Type.Keeper:
				BallHitKeeper();
				break;
		
			case GameTrigger.Type.Miss:
				BallHitMiss();
				break;
			}
		}
	}
	
	protected virtual void BallHitGoal () {
		// A post hit does not end the turn, so a ball that hits the post and then goes in becomes
		// a goal.
		if (shotResult == ShotResult.InProgress || shotResult == ShotResult.Save || shotResult == ShotResult.Gate) {
			shotResult = ShotResult.Goal;
			
			TurnResult();
		}
	}

	protected virtual void BallHitGate () {
		if (shotResult == ShotResult.InProgress) {
			audioControl.PlayGateHit();
			if (Options.vibrationsEnabled)
				Handheld.Vibrate();
			shotResult = ShotResult.Gate;
			
			// The turn ends 1 s later through TurnTimeout, which leaves time for a goal or keeper
			// trigger to replace the post hit.
			this.Reinvoke("TurnTimeout", 1f);
		}
	}
	
	protected virtual void BallHitMiss () {
		if (shotResult == ShotResult.InProgress) {
			shotResult = ShotResult.Miss;
			
			TurnResult();
		}
	}
	
	protected virtual void BallHitKeeper () {
		if (shotResult == ShotResult.InProgress || shotResult == ShotResult.Gate) {
			audioControl.PlaySave();
			shotResult = ShotResult.Save;
			
			TurnResult();
		}
	}
	
	public virtual void BallStopped () {
		if (shotResult == ShotResult.InProgress) {
			shotResult = ShotResult.TimedOut;
			
			// Marks the turn TimedOut now. TurnTimeout keeps that result and books the turn a
			// second later.
			this.Reinvoke("TurnTimeout", 1f);
		}
	}
	
	public virtual void LeaveMatch () {
		Application.LoadLevel("Menu");
	}
	
	protected void SetTimescale (float newTimescale) {
		Time.timeScale = newTimescale;
	}
	
	public virtual void ShotInfoReceived (ShotInfo shotInfo) {
		audioControl.PlayWhistle();
		cams.ShooterCamPlay(1);
		
		lastShotInfo = shotInfo;
		
		Invoke("ShootAfterDelay", 1.55f);
		
		animator.SetInteger("animState", 1);
		Ball.AnimShooter();
		
		// On keeper turns the swipe opens during the run-up so the player can dive. On shooter
		// turns it stays closed.
		isReadyForSwipe = currentRole == GameRole.Keeper;
	}

	private void MoveShooterCamBack()
	{
		CameraZoom.isZoomed = false;
		GameObject[] cameras =  GameObject.FindGameObjectsWithTag("MainCamera");
		GameObject shooterCam = null;
		for (int i = 0; i < cameras.Length; i++)
		{
			if (cameras[i].name.Equals ("ShooterCam"))
			{
				shooterCam = cameras[i];
				break;
			}
		}
		Vector3 backPosition = Hit.cameraBackPosition.transform.position;
		iTween.MoveTo (shooterCam, iTween.Hash ("position", backPosition, "time", 0.2f, "easetype", iTween.EaseType.easeInOutCubic));
	}
	
	void ShootAfterDelay () {
		PointFieldsController.ballTraceEnabled = true;
		
		go = true;
		ball.Fire(lastShotInfo);
		audioControl.PlayKick();
		cams.ShooterCamPlay(2);
		
		if (currentRole == GameRole.Keeper) {
			if (!keeper.moved) {
				timescaleInterpolator.BringTimescaleToNormal();
			}
		} else {
			LaunchRandomKeeper();
		}
	}
	
	void OnApplicationPause (bool paused) {	
	}
	
	void Update() {
		SetNewGoalAnchorPos();
		
		// Escape closes the first open popup in this order. It opens the exit popup only when no
		// popup is open and both Ball.canExit and Boosts.canExit are true.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (GlobalController.instantiate.inGameShopActive) {
				InGameShop.instantiate.HideShop();
			} else if (NoFoundsPopup.instantiate.noFoundsPopup.activeSelf) {
				NoFoundsPopup.instantiate.HideNoFoundsPopup();
			} else if (NoFoundsPopup.instantiate.exitPopup.activeSelf) {
				NoFoundsPopup.instantiate.HideExitPopup();
			} else if (BoostsDescription.instantiate.Popup.activeSelf) {
				BoostsDescription.instantiate.HidePopup(); 
			} else if (Ball.canExit && Boosts.canExit) {
				NoFoundsPopup.instantiate.ShowExitPopup();
			}	
		}
	}
	
	private void SetNewGoalAnchorPos() {
		// Looks up the object by tag every frame, keeps its x and z, and sets its y to 15.
		GameObject bgGoal = GameObject.FindGameObjectWithTag("Goal3");
		bgGoal.transform.position = new Vector3(bgGoal.transform.position.x, 15, bgGoal.transform.position.z);
	}
	
	private int zero = 0;
	private int greaterZero = 0;
	private int lessZero = 0;
	private float spinFactor = 0.005f;
	private int deadZone = 5;
	
	private void BallCurveSpin() {
		if (go) {
			if (Input.GetMouseButton(0)) {
				if (Input.GetAxis("Mouse X") > 0f) { greaterZero += 1; }
				if (Input.GetAxis("Mouse X") < 0f) { lessZero += 1; }
				if (lessZero > greaterZero && lessZero > deadZone) {
					ball.rb.AddForce(Vector3.left * spinFactor, ForceMode.Impulse);
				}
				if (greaterZero > deadZone) {
					ball.rb.AddForce(Vector3.right * spinFactor, ForceMode.Impulse);
				}
			}
			else { lessZero = 0; greaterZero = 0; }
		}
	}
	
	private void OnGUI() {
		// Debug button that books the current shot as a goal through BallHitGoal.
		if (!DebugScript.onGuiEnabled) return;
		
		if (GUI.Button(new Rect(0, 0, 50, 50), "Reset")) {
			BallHitGoal();
		}
	}
}
