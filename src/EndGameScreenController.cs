/*
 * Runs the end-of-round screen: ShowEndGameScreen slides the panel in, disables kick controls,
 * loops the ShooterCam between two markers, fills the stats and starts a score count-up. The
 * count-up updates the player level and then chains through Invoke calls to the credits reward and
 * the retry and exit objects. SetStats reads the kick totals from static PointFieldsController
 * fields and zeroes them afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

public class EndGameScreenController : MonoBehaviour {

	public static bool screenActive = false;

	public PointFieldsController pointFieldsController;
	public Transform endGameCamPos1;
	public Transform endGameCamPos2;
	public TextMesh scoreText;
	public TextMesh creditsEarnedText;
	public GameObject retry;
	public GameObject exit;
	public PlayerLevel playerLevel;
	public TextMesh arcadeFieldGoalsMade;
	public TextMesh arcadeKickAccuracy;
	public TextMesh arcadeLongestStreak;
	public TextMesh arcadeKickYardage;

	GameObject shooterCam;
	int  points;
	bool whileCounting;

	void Start() {
		// Takes the object named ShooterCam among those tagged MainCamera; if several match, the
		// last one wins, and if none match shooterCam stays null.
		GameObject[] cams = GameObject.FindGameObjectsWithTag("MainCamera");
		for(int i = 0; i < cams.Length; i++) {
			if(cams[i].name.Equals("ShooterCam")) {
				shooterCam = cams[i];
			}
		}
	}

	public void ShowEndGameScreen() {
		screenActive = true;
		GameObject.Find("RaterMIVEFEN").GetComponent<MIVEFEN.Rater.Example.RaterExample>().ShowRater();

		try {
			AdController.ac.OnDeadAdd();
		} catch {
			
		}
		
		iTween.MoveTo(gameObject, iTween.Hash("y", -14.25f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
		
		pointFieldsController.ToggleUiControlEnable(false);
		
		MoveToPos1();
		CountPoints();
		
		SetStats();
	}

	void SetStats() {



		if(Global.actualGameMode == "TimeAttack") {
			arcadeFieldGoalsMade.text = PointFieldsController.goals.ToString();

			if(PointFieldsController.kicks > 0)
				arcadeKickAccuracy.text = (int)((float)PointFieldsController.goals / PointFieldsController.kicks * 100.0f) + "%";
			else arcadeKickAccuracy.text = "0%";
			arcadeLongestStreak.text = Statistics.taLongestStreak.ToString();
			arcadeKickYardage.text = PointFieldsController.yards + "yds";
		}
		else {
			arcadeFieldGoalsMade.text = PointFieldsController.goals.ToString();
			if(PointFieldsController.kicks > 0)
				arcadeKickAccuracy.text = (int)((float)PointFieldsController.goals / PointFieldsController.kicks * 100.0f) + "%";
			else arcadeKickAccuracy.text = "0%";
			arcadeLongestStreak.text = Statistics.arcadeLongestStreak.ToString();
			arcadeKickYardage.text = PointFieldsController.yards + "yds";
		}
		
		
		PointFieldsController.kicks = 0;
		PointFieldsController.goals = 0;
		PointFieldsController.yards = 0;

	}

	void MoveToPos1() {
		// Each tween calls the other on completion, so the camera moves back and forth between the
		// two points, 10 seconds per leg.
		iTween.MoveTo(shooterCam, iTween.Hash("position", endGameCamPos1.position, "time", 10.0f, "easetype", iTween.EaseType.easeInOutCubic, "oncompletetarget", gameObject, "oncomplete", "MoveToPos2"));
	}
	
	void MoveToPos2() {
		iTween.MoveTo(shooterCam, iTween.Hash("position", endGameCamPos2.position, "time", 10.0f, "easetype", iTween.EaseType.easeInOutCubic, "oncompletetarget", gameObject, "oncomplete", "MoveToPos1"));
	}

	void GoToMain() {
		Application.LoadLevel("MainMenu");
	}

	void CountPoints() {
		// Blocks a second count while one is running; EndCounting clears the flag 5 seconds after
		// the count finishes.
		if(whileCounting) {
			return;
		}
		whileCounting = true;

		points = Global.score;

		StartCoroutine("StartCounting");
	}

	IEnumerator StartCounting() {
		// Integer step: a score of 12345 gives 123 per tick, so 100 ticks reach 12300 and the
		// exact 12345 is written after the loop. Scores under 100 show 0 until that final write.
		int interval = Global.score / 100;

		int score = 0;
		int cnt = 1;
		UpdatePlayerLevel(Global.score);

		while(cnt <= 100) {
			score += interval;

			scoreText.text = score.ToString();
			cnt++;
			yield return new WaitForSeconds(0.01f);
		}
		scoreText.text = Global.score.ToString();

		Invoke("ShowStats", 0.5f);
		Invoke("EndCounting", 5);
	}
	void EndCounting() {
		whileCounting = false;
	}

	void ShowStats() {
		Invoke("ShowCreditsEarned", 0.5f);
	}

	void ShowCreditsEarned() {
		// One credit per full 5000 points: 12345 gives 2. Anything below 5000 shows +0 and leaves
		// gold unchanged.
		int credits = (int)System.Math.Floor(Global.score / 5000.0f);
		if(credits > 0) {
			creditsEarnedText.text = "+" + credits;
			GoldController.gc.GoldUpdate(credits);
		}
		else {
			creditsEarnedText.text = "+0";
		}

		retry.SetActive(true);
		exit.SetActive(true);
	}

	private void UpdatePlayerLevel(int points) {
		int maxLevelPoints = 500000;
		float currentPlayerLevel = PlayerLevel.playerLevel;
		float levelBeforeGame = currentPlayerLevel;

		// The gain shrinks as the level rises: at level 1.5, 150000 points give 100000 / 500000 =
		// 0.2, reaching 1.7.
		float part = points / currentPlayerLevel;
		currentPlayerLevel += part / maxLevelPoints;

		playerLevel.UpdateLevel(currentPlayerLevel);

		if(levelBeforeGame < 2.0f && currentPlayerLevel >= 2.0f) {
			GlobalController.instantiate.showUnlockPopup = true;
		}
	}
}
