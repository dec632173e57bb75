/*
 * Drives the challenge-match HUD: it sets up single- or multiplayer panels, shows scores, balls
 * left and results, pauses through the menu and shows the challenge and powerup popups. The
 * countdown keeps its state in the timer text itself: SetupTimer writes an "m:ss" string from
 * minutes and seconds and schedules TimeCount, which parses that text, writes the next second back
 * and reschedules itself each second until time runs out. Reset, ShowPopup, HidePopup and
 * RestartMatchAction cancel the pending tick, and the match controller is called back to finish,
 * restart, leave or add time.
 */
using UnityEngine;
using System.Collections;
using System;

public class SPUIControl : MonoBehaviour
{
	
	public GameControllerChallenge control;
	public LevelController levelController;
	
	public int minutes = 0;
	public int seconds = 0;
	
	public GameObject trophy;
	public GameObject waitingForOpponentOverlay;
	public GameObject opponentForfeitedOverlay;
	public GameObject youForfeitedOverlay;
	public GameObject loadingOverlay;
	
	public GameObject menu;
	
	public GameObject menuBar;
	public GameObject swipeCanvas;
	public GameObject MPMatchStatus;
	
	public Material[] trophyMats;
	
	public TextMesh scoreLeaderboard;
	public TextMesh minionLeaderboard;			// This is really opponent score
	
	public TextMesh timeControl;
	
	public TextMesh ballsLeftText;
	
	public TextMesh ballsRightText;
	
	public SwipeController swipeControl;		// Make sure you attach this
	public SPMatchStatus matchStatus;
	public SPResultPane resultsPane;
	public PowerIndicator powerIndicator;
	public ShotResultPopup shotResultPopup;
	
	public GameObject challengePrompt;
	public TextMesh challengePromptName;
	
	public Material[] fontTime;
	
	public GameObject restartButton;
	
	public GameObject backToMenu;
	
	public SPChallengePopup popup;
	public SPPowerupPopup powerupPopup;
	
	private Hashtable shareDialogParams;
	
	public bool opponentLeftMatch = false;
	
	public BetsPopup betsPopup;
	
	public void Init(MatchInfo matchInfo)
	{
		matchStatus.SetNations(matchInfo.player, matchInfo.opponent);

		powerIndicator.Init();
		matchStatus.gameObject.SetActive(false);
		// Multiplayer hides the next-challenge and restart buttons; single player shows them and
		// hides the right-hand side of the match status.
		if(matchInfo.isMP)
		{
			resultsPane.nextChallenge.gameObject.SetActive(false);
			resultsPane.MPPlayAgain.gameObject.SetActive(false);
			restartButton.SetActive(false);
				
		}
		else
		{
			resultsPane.nextChallenge.gameObject.SetActive(true);
			resultsPane.MPPlayAgain.gameObject.SetActive(false);
			restartButton.SetActive(true);
				
			matchStatus.right.gameObject.SetActive(false);	
		}
			
	}

	void OnDestroy()
    {
	}
	
	public void ShowYouForfeited()
	{
		youForfeitedOverlay.SetActive(true);
	}
	
	// Called when data connection drops
	void DataTerminated()
	{
		opponentLeftMatch = true;
	}
	
	// Shows the result lower third after getting calls from GameController.
	public void ShowMatchResults(MatchInfo matchInfo, int score){
		Toggle(false);
		MPMatchStatus.SetActive(false);
		
		resultsPane.ShowResults(matchInfo, score);
	}
	
	public void ShowMPMatchResult(MatchInfo matchInfo, int score, int opponentScore, bool isHost){
		Toggle(false);
		MPMatchStatus.SetActive(false);
		
		// Multiplayer results also hide the Main and Restart entries of the menu bar and the
		// trophy.
		menuBar.transform.FindChild("Main").gameObject.SetActive(false);
		menuBar.transform.FindChild("Restart").gameObject.SetActive(false);
		
		resultsPane.MultiplayerResult(matchInfo,score,opponentScore, isHost);
		trophy.SetActive(false);
	}
	
	// Turns off all the visual aspects of the game
	public void Toggle(bool e){
		powerIndicator.Hide();
		matchStatus.gameObject.SetActive(e);
		swipeCanvas.SetActive(e);
		MPMatchStatus.SetActive(e);
	}
	
	// Sets up timer.  If there's no timer, clears the timer text
	public void SetupTimer()
	{
		// Only the two timed modes get a clock; seconds below 10 are zero-padded, e.g. 1 minute 5
		// seconds shows "1:05", the format TimeCount parses back.
		if(control.levelController.currentLevelMode == LevelMode.BallsAndTimeMode || control.levelController.currentLevelMode == LevelMode.OnlyTimeMode)
		{
			if(seconds > 9)
				timeControl.text = minutes.ToString() + ":" + seconds.ToString();
			else
				timeControl.text = minutes.ToString() +":0" + seconds.ToString();
				
			scoreLeaderboard.text = control.Score.ToString();
			minionLeaderboard.text = control.MinionScore.ToString();
		}
		else
			timeControl.text = string.Empty;
		
		// The IsInvoking check keeps a repeated setup from starting a second tick chain.
		if(!IsInvoking("TimeCount"))
			Invoke("TimeCount",1f);
	}

	// Resets the UI
	public void Reset()
	{
		powerIndicator.Hide();
		resultsPane.gameObject.SetActive(false);
		scoreLeaderboard.text = "0";
		if(control.IsMp())
			minionLeaderboard.text = "0";
		
		CancelInvoke("TimeCount");
		
		Toggle(false);
	}
	
	public void ToggleWaitingForOpponent(bool on){
		waitingForOpponentOverlay.SetActive(on);
	}
	
	public void ToggleLoading(bool on){
		loadingOverlay.SetActive(on);
	}

	public void SetScore(int amount)
	{
		scoreLeaderboard.text = amount.ToString();
	}

	public void SetMinionScore(int amount)
	{
		minionLeaderboard.text = amount.ToString();
	}
	#region button actions
	private void QuitToMainAction()
	{
		control.LeaveMatch();
	}
	
	public void ShowMenuAction()
	{
		betsPopup.Hide();
		// With the opponent-forfeited overlay up, the menu button leaves the match instead of
		// opening the menu.
		if(opponentForfeitedOverlay.activeSelf)
			control.LeaveMatch();
		else
		{
			menu.SetActive(true);
			// A time scale of 0 also stalls the scaled-time Invoke of TimeCount, so the clock
			// stops while the menu is open; HideMenuAction sets it back to 1.
			Time.timeScale = 0f;
			control.isReadyForSwipe = false;
		}
	}
	
	public void HideMenuAction()
	{
		menu.SetActive(false);
		Time.timeScale = 1f;
		control.isReadyForSwipe = true;
		
	}
	
	private void RestartMatchAction()
	{
		CancelInvoke("TimeCount");
		// The pending tick is cancelled first, then the fields are set to 1:00 for the next
		// SetupTimer call.
		minutes = 1;
		seconds = 0;
		// Single player cancels a scheduled FinishMatch on the controller, resets the ball and
		// restarts; multiplayer clears both bets and starts a new turn as ready.
		if(!control.IsMp())
		{
			control.CancelInvoke("FinishMatch");
			control.restartFromUI = true;
			control.ball.Reset();
			control.RestartMatch();
		}
		else
		{
			Global.myBetValue = 0;
			Global.opponentBetValue = 0;
			control.isPlayerReady = true;
			control.InitTurn();
			StopCoroutine("ChangeTimescaleToRealtime");
			CancelInvoke("LaunchRandomBall");
		}
	}
	
	private void NextMatchAction()
	{
		// A change of level mode needs a different stadium scene, so the challenge number is
		// advanced and that scene loaded; the same mode just restarts in place. Past challenge 32
		// the player is sent back to the main menu.
		if(levelController.currentLevelMode != LevelController.Levels[Global.matchInfo.challengeNum+1].levelMode)
		{
			if(Global.matchInfo.challengeNum+1 > 32)
			{
				QuitToMainAction();
				return;
			}

			Global.matchInfo.challengeNum +=1;
			int n = Global.matchInfo.challengeNum;
			
			if(LevelController.Levels[n].levelMode == LevelMode.FreeFlowMode)
			{
				Global.matchInfo.stadiumNum = 2;
			}
			else if(LevelController.Levels[n].levelMode == LevelMode.OnlyTimeMode)
			{
				Global.matchInfo.stadiumNum = 0;
			}
			else if(LevelController.Levels[n].levelMode == LevelMode.BallsAndTimeMode)
			{
				Global.matchInfo.stadiumNum = 1;
			}
			
			// Scene names are two-digit and one-based, e.g. stadium 2 (free flow) loads
			// "Stadium03".
			Application.LoadLevel(string.Format("Stadium{0:00}",Global.matchInfo.stadiumNum+1));
		}
		else
		{
			if(Global.matchInfo.challengeNum+1 > 32)
			{
				QuitToMainAction();
				return;
			}
			
			Global.matchInfo.challengeNum+=1;
			control.RestartMatch();
		}
	}
	
	private void LeaveGameAction()
	{
		control.LeaveMatch();
	}
	#endregion
	
	public void SetTimer(int min, int sec)
	{
		// Below ten seconds the minute picks the font material, the second one at 0 minutes and
		// the first otherwise; with ten or more seconds the material is left as it is.
		if(sec > 9)
			timeControl.text =  min.ToString() + ":" + sec.ToString();
		else
		{
			if(min == 0)
				timeControl.renderer.material = fontTime[1];
			else
				timeControl.renderer.material = fontTime[0];
			timeControl.text =  min.ToString()  + ":0" + sec.ToString();
		}
	}
	
	public void TimeCount()
	{
		// Returns at once while a tick is already scheduled, so an extra direct call cannot speed
		// the clock up.
		if(IsInvoking("TimeCount"))
			return;
		
		if(control.levelController.currentLevelMode == LevelMode.BallsAndTimeMode || control.levelController.currentLevelMode == LevelMode.OnlyTimeMode)
		{
			// The time is read back from the displayed text, so it must hold "m:ss" here; e.g.
			// "0:10" becomes "0:09", and "1:00" falls to the next branch and becomes "0:59".
			int tMin = int.Parse(timeControl.text.Split(':')[0]);
			int tSec = int.Parse(timeControl.text.Split(':')[1]);
			if(tSec > 0)
			{
				tSec -=1;
				if(tSec > 9)
					timeControl.text = tMin.ToString()  + ":" + tSec.ToString();
				else
				{
					// Under ten seconds in the last minute, each tick pulses the timer's parent
					// from 1.1 times its size back down over 0.9 s and switches to the second font
					// material.
					if(tMin == 0)
					{
						iTween.ScaleFrom(timeControl.transform.parent.gameObject, iTween.Hash("scale",Vector3.one*1.1f,"time",0.9f,
							"easetype",iTween.EaseType.linear));
						timeControl.renderer.material = fontTime[1];
					}
					else
						timeControl.renderer.material = fontTime[0];
					timeControl.text = tMin.ToString() + ":0" + tSec.ToString();
				}
				
				Invoke("TimeCount", 1f);
			}
			else if(tMin > 0)
			{
				tMin -=1;
				tSec = 59;
				timeControl.text = tMin.ToString()  + ":" + tSec.ToString();
				Invoke("TimeCount", 1f);
			}
			else
			{
				// Time's up.  If not MP, we can show the bonus window.
				if(!control.IsMp())
				{
					// Score low enough and we have coins
					if( control.Score < control.levelController.currentCopper &&
						Global.Currency >= 100)
						ShowPowerupPopup(1);
                    else
                    {
                        // Reached when the score is at or above the copper threshold or currency
                        // is under 100; otherwise the type 1 powerup offer is shown instead and
                        // FinishMatch is not called here.
                        control.FinishMatch();
                    }
				}
				else
				{
					// tie, we need to give you time
					if(control.Score == control.MinionScore)
						control.AddTime(15);
					else
						control.FinishMatch();
				}
			}
		}
		else
		{
			// Untimed modes keep the clock blank, and no new tick is scheduled.
			timeControl.text = string.Empty;
		}
	}
	
	public void SetBallsLeft(int amount)
	{		
		ballsLeftText.text = "Balls left: " +  amount;
		ballsRightText.text = "Balls left: " + amount;
	}
	
	public void HideBallsLeft()
	{
		ballsLeftText.text = string.Empty;
		ballsRightText.text = string.Empty;
	}
	
	public void HideNextButton()
	{
		resultsPane.nextChallenge.SetActive(false);
		resultsPane.MPPlayAgain.SetActive(false);
	}
	
	public void ShowNextButton()
	{
		menuBar.SetActive(true);
		GameObject button = resultsPane.nextChallenge.transform.GetChild(0).gameObject;
		button.transform.parent.gameObject.SetActive(true);
	}
	
	public void ShowChallengePrompt(string challengerName)
	{
		challengePromptName.text = challengerName;
		challengePrompt.SetActive(true);
	}
	
	private void OpenShare()
	{
	}
	
	private void ShareOpened(string message)
	{
		
	}
	
	private void ShareClosed(string message)
	{
		
	}
	
	public void ShowTrophy(int num)
	{
		trophy.SetActive(true);

		// Only 0, 1 and 2 pick a trophy material; any other number hides the trophy again.
		if(num == 0)
			trophy.renderer.material = trophyMats[0]; 
		else if (num == 1)
			trophy.renderer.material = trophyMats[1]; 
		else if (num == 2)
			trophy.renderer.material = trophyMats[2]; 
		else
			trophy.SetActive(false);
		

	}
	
	public void ShowPopup()
	{
		// The countdown is cancelled while the popup is open; HidePopup then starts the match.
		CancelInvoke("TimeCount");
		popup.gameObject.SetActive(true);
		menuBar.SetActive(false);
		iTween.ScaleTo(popup.gameObject, iTween.Hash(
			"scale",new Vector3(2.5f,1.5f,1.0f),
			"time",0.5f,
			"easetype", iTween.EaseType.linear));
		
		if(levelController.currentLevelMode == LevelMode.FreeFlowMode || levelController.currentLevelMode == LevelMode.BallsAndTimeMode)
		{
			popup.SetTitle("balls limit",levelController.LevelNumber);
			popup.HideBadges();
			// Splits the non-shield balls plus one into thirds and passes floored thresholds; e.g.
			// 10 balls with 1 shield gives 10/3 ≈ 3.33 and the arguments 0, 2, 3, 5, 6, 9.
			float amount = (float)(levelController.BallsInLevel()-levelController.ShieldsInLevel()+1)/3;
			popup.SetBias(0,Mathf.FloorToInt(amount-1),Mathf.FloorToInt(amount)
				,Mathf.FloorToInt(2*amount-1),Mathf.FloorToInt(2*amount)
				,Mathf.FloorToInt(3*amount-1));
		}
		else if(levelController.currentLevelMode == LevelMode.OnlyTimeMode)
		{
			popup.SetTitle("time limit",levelController.LevelNumber);
			popup.ShowBadges();
			// Time-limit levels pass the copper, silver and gold values directly and show the
			// badges.
			popup.SetBias(levelController.currentCopper, levelController.currentSilver, levelController.currentGold);
		}
	}
	
	public void HidePopup()
	{
		CancelInvoke("TimeCount");
		iTween.ScaleTo(popup.gameObject,iTween.Hash(
			"scale",Vector3.zero,
			"time",0.5f,
			"easetype", iTween.EaseType.linear));
		menuBar.SetActive(true);
		
		// The match starts right away while the popup shrinks to zero scale over 0.5 s.
		control.StartMatch();
	}
	
	// Player is out of balls or has time left.  Buys corresponding powerup
	public void ShowPowerupPopup(int purchaseType)
	{
		menuBar.SetActive(false);
		// In this class only TimeCount requests a popup, with type 1, when time runs out.
		powerupPopup.ShowPurchaseType(purchaseType);
		iTween.ScaleTo(powerupPopup.gameObject, iTween.Hash(
			"scale",Vector3.one,
			"time",0.5f,
			"easetype", iTween.EaseType.linear));
	}
}
