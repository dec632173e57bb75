/*
 * Scripted tutorial driven by stage. Stage 0 has the player shoot with a finger hint over the
 * ball, and stage 1 has the player keep against a fixed shot, with time frozen until they swipe.
 * Any later stage unlocks an achievement and returns to the menu. Ball triggers call
 * ShowShotResult instead of TurnResult, so nothing is counted. The chain then reaches the
 * overridden FinishTurn, which resets and lets SelectStage pick the next step.
 */
using UnityEngine;

public class GameControllerTutorial : GameControllerPenalty {
	public Transform fingerPrefab;
	private Transform finger;
	
	public GameObject fadePrefab;
	private GameObject fade;
	
	/// <summary>
	/// 0 is the shooting lesson and 1 is the keeping lesson; 2 or more means done. A goal in stage
	/// 0 advances it, and so does any save.
	/// </summary>
	private int stage = 0;
	
	/// <summary>
	/// Set when the player dives, so SetZeroTimescale no longer freezes time.
	/// </summary>
	private bool keeperLaunched = false;
	
	void Start () {
		StartMatch();
	}
	
	protected override void StartMatch () {
		coinFlipModels.Toggle(false);
		
		ui.Toggle(false);
		// Skips the coin flip, so the tutorial always opens with the player shooting.
		currentRole = GameRole.Shooter;
		SetRole(currentRole);
		
		Reset();
		
		StartTurnForShooter();
		
		ui.slider.SlideBack(0);
		
		ui.swipeCanvas.SetActive(true);

		Stage0();
	}
	
	/// <summary>
	/// Does not swap roles, since SelectStage sets the role itself. shotResult is reset here
	/// because StartTurn is not used.
	/// </summary>
	protected override void FinishTurn () {
		Reset();
		shotResult = ShotResult.InProgress;
		
		ui.slider.SlideBack(0);
		
		ui.swipeCanvas.SetActive(true);
		
		SelectStage();
	}
	
	public override bool SwipeStarted () {
		
		return isReadyForSwipe;
	}
	
	public override void SwipeCancelled () {
		if (isReadyForSwipe && currentRole == GameRole.Shooter) {
			ui.powerIndicator.Hide();
		}
	}
	
	public override void Swipe(Vector2 swipeVector, float swipeTime) {
		if (isReadyForSwipe) {
			isReadyForSwipe = false;
			
			if (finger != null) {
				Destroy(finger.gameObject);
			}
			
			if (currentRole == GameRole.Shooter) {
				ui.powerIndicator.StopShot();
				LaunchBall(swipeVector, swipeTime);
			} else if (currentRole == GameRole.Keeper) {
				keeperLaunched = true;
				LaunchKeeper(swipeVector, swipeTime);
			}
		} else {
		}
	}
	
	private void ShowShotResult () {
		// Stands in for TurnResult, with no counters and no turnEnded, only the 0.7 s wait before
		// the slider and FinishTurn.
		this.Reinvoke("FinishTurnWithSlider", 0.7f);
	}
	
	private void Stage0 () {		
		finger = Instantiate(fingerPrefab) as Transform;
		finger.parent = ball.transform;
		finger.localPosition = new Vector3(-1, 1, 2);
		finger.localScale = Vector3.one * 4;
		finger.localEulerAngles = new Vector3(0, 180, 90);
		
		iTween.MoveBy(finger.gameObject, iTween.Hash("amount", new Vector3(0.25f, 0.25f), "islocal", true, "easetype", iTween.EaseType.linear, "time", 1f, "looptype", iTween.LoopType.loop));
	
		isReadyForSwipe = true;
	}
	
	private void Stage1() {
		fade = Instantiate(fadePrefab) as GameObject;
		fade.SetActive(true);
		Transform fadeFinger = fade.transform.GetChild(0);
		
		iTween.MoveBy(fadeFinger.gameObject, iTween.Hash("amount", new Vector3(-0.1f, 0), "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.5f, "looptype", iTween.LoopType.loop));
		
		Invoke("Stage1c", 2);
	}
	
	private void Stage1c() {
		isReadyForSwipe = true;
		fade.SetActive(false);
		
		currentRole = GameRole.Shooter;
		SetRole(currentRole);
		StartTurnForShooter();
		ui.powerIndicator.gameObject.SetActive(true);
	}
	
	private void Stage2() {
		keeperLaunched = false;
		
		currentRole = GameRole.Keeper;
		SetRole(currentRole);
		isReadyForSwipe = false;
		// Opponent shot from a fixed swipe, so the keeping lesson always faces the same ball.
		// ShotInfoReceived then opens the swipe, because the role is now Keeper.
		LaunchBall(new Vector2(50, 120), 0.2f);
		
		if (finger == null) {
			finger = Instantiate(fingerPrefab) as Transform;
			finger.parent = keeper.transform;
			finger.localPosition = new Vector3(1.5f, 1.5f, -2);
			finger.localScale = Vector3.one * 4;
			finger.localEulerAngles = Vector3.zero;
		}
		
		// ignoretimescale keeps the hint moving while time is frozen.
		iTween.MoveBy(finger.gameObject, iTween.Hash("amount", new Vector3(-1.5f, 0), "ignoretimescale", true, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1f, "looptype", iTween.LoopType.loop));
	
		// One second into the run-up, time freezes unless the player has already dived.
		// LaunchKeeper restores timeScale to 1 when the player swipes.
		Invoke("SetZeroTimescale", 1);
	}
	
	private void SetZeroTimescale() {
		if (!keeperLaunched) {
			SetTimescale(0);
		}
	}
	
	private void SelectStage() {
		
		if (stage == 0) {
			Stage0();
		} else if (stage == 1) {
			Stage2();
		}
		else {
			AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Freshman");
			Invoke("BackToMenu", 2.5f);
		}
	}
	
	private void BackToMenu() {
		Application.LoadLevel("Menu");
	}
	
	protected override void BallHitGoal () {
		if (shotResult == ShotResult.InProgress || shotResult == ShotResult.Save || shotResult == ShotResult.Gate) {
			// A goal after a keeper touch overrides the save, and the stage that the save moved on.
			if (shotResult == ShotResult.Save) {
				stage--;
			}
			// In stage 1, a save moves stage to 2, and a later goal trigger brings it back to 1.
			// This branch then gives TryAgain and the keeping lesson repeats. In stage 0, a goal
			// sets stage to 1.
			if (stage < 1) {
				shotResult = ShotResult.Goal;
				
				stage++;
			}
			else {
				shotResult = ShotResult.TryAgain;
			}
			
			ShowShotResult();
		}
	}
	
	protected override void BallHitGate () {
		if (shotResult == ShotResult.InProgress) {
			audioControl.PlayGateHit();
			if (Options.vibrationsEnabled)
				Handheld.Vibrate();
			shotResult = ShotResult.TryAgain;
			
			ShowShotResult();
		}
	}
	
	protected override void BallHitMiss () {
		if (shotResult == ShotResult.InProgress) {
			shotResult = ShotResult.TryAgain;
			
			ShowShotResult();
		}
	}
	
	protected override void BallHitKeeper () {
		if (shotResult == ShotResult.InProgress || shotResult == ShotResult.Gate) {
			audioControl.PlaySave();
			shotResult = ShotResult.Save;
			
			ShowShotResult();
			
			// A save against the player's own shot in stage 0 also advances, straight to the
			// keeping lesson. SelectStage runs only after the delays, so it sees the new value.
			stage++;
		}
	}
	
	public override void BallStopped () {
		if (shotResult == ShotResult.InProgress) {
			shotResult = ShotResult.TryAgain;
			
			ShowShotResult();
		}
	}
}
