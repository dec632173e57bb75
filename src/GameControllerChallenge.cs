/*
 * Runs a single-player challenge level. InitMatch sets up the UI and materials, subscribes to ball
 * triggers and calls InitTurn, which resets state and loads counts for the level mode. A swipe
 * spends or counts a ball, turns the swipe into a ShotInfo and fires it. Trigger events then reset
 * the ball and schedule FinishMatch once the shields or balls run out. FinishMatch turns the
 * result into trophies, coins, achievements and unlocks, saved in PlayerPrefs. score, balls,
 * shields and isReadyForSwipe are the state these steps share.
 */
using UnityEngine;
using System;

public class GameControllerChallenge : GameControllerBase
{

	public LevelController levelController;
	public SPUIControl ui;
	public Material[] ballMats;
	
	public bool restartFromUI = false;
	public bool isPlayerReady = false;

    protected MatchInfo matchInfo;	

	/// <summary>
	/// InitTurn zeroes score each turn but leaves minionScore unchanged.
	/// </summary>
	protected int score, minionScore;
	/// <summary>
	/// In ball-limited modes this counts the balls left and drops by one per shot; in OnlyTimeMode
	/// it starts at 0 and counts shots.
	/// </summary>
	protected int balls;
	protected int shieldsCompleted;
	/// <summary>
	/// Shields left to clear in ball-limited modes. It is set to -1 in OnlyTimeMode and stays
	/// unchanged there.
	/// </summary>
	protected int shields;

    protected ShotInfo lastShotInfo;
	
	protected bool gateHit;
	/// <summary>
	/// Lets FinishMatch run only once per turn; InitTurn clears it.
	/// </summary>
	protected bool turnEnded;

	protected bool isMPReady;
	protected bool isMPOpponentReady;
	
	protected bool isMPSendingState;
	protected bool isMPStateBeingRejected;

	protected bool isMPLeader;
	protected uint mpCurrentStateID;
	
	protected GameRole mpNextRole;
	
	protected MPGamePhase mpPhase;

	protected ShadowController shadowController;
	
	
	public override void InitMatch(MatchInfo matchInfo)
	{
        base.InitMatch(matchInfo);
        this.matchInfo = matchInfo;
		ui.Init(this.matchInfo);
		shadowController = GetComponentInChildren<ShadowController>();
		resultsMaterial.mainTexture = matchInfo.player.GetUniformTexture();
		ui.restartButton.SetActive (true);
		ball.renderer.material = ballMats[0];

        RegisterForChallengeEvents();
		
		InitTurn();
	}
	
	public virtual void InitTurn()
	{	
        levelController.Init();
		
		matchInfo.Reset();


        ui.restartButton.SetActive(true);
		ui.backToMenu.SetActive(true);
		
		resultsModels.Disable();
		ui.Reset();
		
		isReadyForSwipe = false;
		
		score = 0;
		restartFromUI = false;
		gateHit = false;
		turnEnded = false;

		cams.Reset();
		cams.EnableChallengeCam();
		
		// Ball-limited and Both modes load the shield and ball counts from the level, while
		// OnlyTimeMode hides the ball counter.
		if (levelController.currentLevelMode == LevelMode.BallsAndTimeMode || levelController.currentLevelMode == LevelMode.Both)
		{
			shields = levelController.ShieldsInLevel();
			balls = levelController.BallsInLevel();
			ui.SetBallsLeft(balls);
		}
		else if (levelController.currentLevelMode == LevelMode.OnlyTimeMode)
		{
			balls = 0;
			shields = -1;
			shieldsCompleted = 0;
			ui.HideBallsLeft();
		}
		ui.ShowPopup();
	}
	
	public virtual void StartMatch()
	{
		ui.Toggle(true);
		// The timer starts in single player, and in multiplayer only on the leader.
		if (!IsMp())
        {
            ui.SetupTimer();
        }
        else if (isMPLeader)
        {
            ui.SetupTimer();
        }
		if (levelController.keeperEnabled)
		{
			keeper.Reset();
		}
		ui.swipeCanvas.SetActive (true);
	}
	
	/// <summary>
	/// Pending invokes and the coroutine are cancelled so that a FinishMatch or BallReset scheduled
	/// in the old turn cannot fire in the new one.
	/// </summary>
	public virtual void RestartMatch()
	{
		InitTurn();
		
		StopCoroutine("ChangeTimescaleToRealtime");
		CancelInvoke("LaunchRandomBall");
		CancelInvoke("FinishMatch");
		CancelInvoke("BallReset");
		
		StartMatch();
	}
	
	public virtual void FinishMatch()
	{
		// Returns early when a second scheduled FinishMatch arrives or after a restart from the
		// UI.
		if (turnEnded || restartFromUI) return;
		turnEnded = true;
		
		ui.powerIndicator.Hide();
		
		isReadyForSwipe = false;
		ui.ShowMatchResults(matchInfo, score);
		
		// Score thresholds: copper up to below silver pays 5 coins, and silver up to below gold
		// pays 10. Gold or more pays score divided by gold/15; for example, gold 3000 and score
		// 4500 give partOfGold 200 and 22 coins.
		if (levelController.currentLevelMode == LevelMode.OnlyTimeMode)
		{
			if (score >= levelController.currentCopper)
			{
				
				AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "That was easy");
				
				// The saved trophy only rises: each tier writes only when the stored value is
				// lower, and -1 means no trophy yet.
				int trophy = PlayerPrefs.GetInt("trophy" + Global.matchInfo.challengeNum, -1);
				
                if (score >= levelController.currentCopper && score < levelController.currentSilver)
				{

					ui.ShowTrophy(0);
					ui.resultsPane.coinsAward.AwardPlayer(5);
					Global.Currency += 5;
					if (trophy == -1)
					{
						PlayerPrefs.SetInt("trophy" + Global.matchInfo.challengeNum, 0);
					}

				}
                else if (score >= levelController.currentSilver && score < levelController.currentGold)
				{
					ui.ShowTrophy(1);
					ui.resultsPane.coinsAward.AwardPlayer(10);
					Global.Currency += 10;
					if (trophy < 1)
					{
						
						PlayerPrefs.SetInt("trophy" + Global.matchInfo.challengeNum, 1);
					}
				}
                else if (score >= levelController.currentGold)
				{
					ui.ShowTrophy(2);
                    float partOfGold = (levelController.currentGold / 15f);
                    int howMuchCurrency = Mathf.FloorToInt(score / partOfGold);

					Global.Currency += howMuchCurrency;
                    ui.resultsPane.coinsAward.AwardPlayer(howMuchCurrency);
					if (trophy < 2)
					{
						PlayerPrefs.SetInt("trophy" + Global.matchInfo.challengeNum, 2);
					}
					
				}

				
				// Unlocks the next challenge only when this level is the highest unlocked, below
				// MaxLevel and below 32.
				if (levelController.CurrentLevel == Global.unlockedChallenge && levelController.CurrentLevel < levelController.MaxLevel && levelController.CurrentLevel < 32)
				{
					Global.unlockedChallenge++;
					PlayerPrefs.SetInt("unlockedChallenge", Global.unlockedChallenge);
				}
				
                if (score > 1000)
					AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "This is only warmup");
				if (score > 2000)
					AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "I can do it better");
				if (score > 5000)
					AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "Impressive skill");
				if (score > 10000)
					AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "Master level");
				
				
                   
                   
				ui.ShowNextButton();				

                resultsModels.Enable(true);
				ui.resultsPane.result.material = ui.resultsPane.resultWinMat;
			}
			else
			{
                   
				AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "So many shields");
				
                ui.ShowTrophy(-1);
				ui.HideNextButton();

                resultsModels.Enable(false);
				ui.resultsPane.result.material = ui.resultsPane.resultLoseMat;
				ui.resultsPane.MPPlayAgain.SetActive(true);
				ui.menuBar.SetActive(false);
					
					
			}
		}
		else if (levelController.currentLevelMode == LevelMode.BallsAndTimeMode || levelController.currentLevelMode == LevelMode.Both)
		{
            ui.ShowTrophy(-1);
			if (shields == 0)
			{
				AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "That was easy");
				float div = (levelController.BallsInLevel() - levelController.ShieldsInLevel() + 1) / 3f;
				int trophy = PlayerPrefs.GetInt("trophy" + Global.matchInfo.challengeNum, -1);
				
                if (balls >= 0 && balls < Mathf.FloorToInt(div))
				{

					ui.ShowTrophy(0);
					ui.resultsPane.coinsAward.AwardPlayer(5);
					Global.Currency += 5;
					if (trophy == -1)
					{
						PlayerPrefs.SetInt("trophy" + Global.matchInfo.challengeNum, 0);
					}
					
				}
                else if (balls >= Mathf.FloorToInt(div) && balls < Mathf.FloorToInt(2.0f * div))
				{
					ui.ShowTrophy(1);
					ui.resultsPane.coinsAward.AwardPlayer(10);
					Global.Currency += 10;
					if (trophy < 1)
					{
						PlayerPrefs.SetInt("trophy" + Global.matchInfo.challengeNum, 1);
					}
				}
                else if (balls >= Mathf.FloorToInt(2.0f * div))
				{
					
					ui.ShowTrophy(2);
					ui.resultsPane.coinsAward.AwardPlayer(15);
					Global.Currency += 15;
					if (trophy < 2)
					{
						PlayerPrefs.SetInt("trophy" + Global.matchInfo.challengeNum, 2);
					}

				}

				
				if (levelController.CurrentLevel == Global.unlockedChallenge && levelController.CurrentLevel < levelController.MaxLevel && levelController.CurrentLevel < 32)
				{
					Global.unlockedChallenge++;
					PlayerPrefs.SetInt("unlockedChallenge", Global.unlockedChallenge);
				}
				
			
				
					
				ui.ShowNextButton();
				resultsModels.Enable(true);
				ui.resultsPane.result.material = ui.resultsPane.resultWinMat;
			}
			else
			{
				AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "So many shields");
				
				ui.HideNextButton();
				resultsModels.Enable(false);
				ui.resultsPane.result.material = ui.resultsPane.resultLoseMat;
				ui.resultsPane.MPPlayAgain.SetActive(true);
				ui.menuBar.SetActive(false);
			}
		}
		
		// Checked on every finish, win or lose, using the unlock count after any increment above.
		if (Global.unlockedChallenge == 11)
        {
			AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "Balls of fury");
        }
        else if (Global.unlockedChallenge == 22)
        {
			AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "Hurry up!");
        }
        else if (Global.unlockedChallenge == 33)
        {
			AchievementsController.UnlockAchievement (TypeOfAchievement.Challenge, "Great success!");
        }	
		
		cams.EnableMatchResultsCam();
	}
	
	public void Reset()
	{
		// BallReset is scheduled through Invoke instead of being called directly.
		Invoke("BallReset",0);
		if (levelController.keeperEnabled)
		{
			keeper.Reset();
		}		
	}
	
	
	public override void BallHit(GameTrigger.Type type)
	{
		// Keeper saves, misses and gate hits reset the ball after 1 s, while goals reset it at
		// once.
		if (type == GameTrigger.Type.Keeper || type == GameTrigger.Type.Out)
		{
			Invoke("BallReset",1);
			if (levelController.keeperEnabled)
			{
				keeper.Reset();
			}
		}
		else if (type == GameTrigger.Type.Goal)
		{
			if (levelController.currentLevelMode == LevelMode.BallsAndTimeMode || levelController.currentLevelMode == LevelMode.Both)
			{
				shields--;
				BallReset();
				// The last shield cleared ends the match one second later unless a restart came
				// from the UI.
				if (shields == 0 && !restartFromUI)
				{
					Invoke("FinishMatch",1);
				}
			}
			else if (levelController.currentLevelMode == LevelMode.OnlyTimeMode)
			{
				shieldsCompleted++;
				BallReset();
			}
		}	
		else if (type == GameTrigger.Type.Gate)
		{
			gateHit = true;
			Invoke("BallReset",1);
			if (levelController.keeperEnabled)
			{
				keeper.Reset();
			}
		}
	}
	
	protected virtual void BallReset()
	{
		
		
		ui.powerIndicator.Hide();	
		// Drops any other pending BallReset, so a direct call and a scheduled one do not both run.
		CancelInvoke("BallReset");
		// No balls left in a ball-limited mode keeps swipes locked. With shields remaining and at
		// least 100 currency, a powerup popup is offered; otherwise the match finishes after 1 s.
		if ((levelController.currentLevelMode == LevelMode.BallsAndTimeMode || levelController.currentLevelMode == LevelMode.Both) && balls == 0 )
		{
			ball.Reset();
			gateHit = false;
			isReadyForSwipe = false;
			if (Global.Currency >= 100 && shields != 0 &&!restartFromUI)
			{
				ui.ShowPowerupPopup(0);
			}
			else if (!restartFromUI)
			{
				Invoke("FinishMatch", 1);
			}
		}
		else
		{
			if (levelController.keeperEnabled)
			{
				keeper.Reset();
			}
			ball.Reset ();
			gateHit = false;
			
			// Swipes reopen unless every shield in a ball-limited mode has been cleared.
			if (shields == 0 && (levelController.currentLevelMode == LevelMode.BallsAndTimeMode || levelController.currentLevelMode == LevelMode.Both))
			{
				isReadyForSwipe = false;
			}
			else
			{
				isReadyForSwipe = true;
			}
		}
	}
	
	public virtual void LeaveMatch()
	{
		Application.LoadLevel("Menu");
	}
	
	public override bool SwipeStarted()
	{
		// Swipes are accepted only between shots, after BallReset has reopened them.
		return isReadyForSwipe;
	}
	
	public override void Swipe(Vector2 swipeVector, float swipeTime)
	{
		if (isReadyForSwipe)
		{
			// Cleared first, so a second swipe cannot fire again before BallReset reopens it.
			isReadyForSwipe = false;
			
			if (levelController.currentLevelMode == LevelMode.BallsAndTimeMode || levelController.currentLevelMode == LevelMode.Both)
			{
				balls--;
				ui.SetBallsLeft(balls);
			}
			else if (levelController.currentLevelMode == LevelMode.OnlyTimeMode)
			{
				balls++;
			}
			
			LaunchBall(swipeVector, swipeTime);
		}
		else
		{
			// Only the indicator is hidden here; SwipeCancelled does nothing because readiness is
			// already false.
			SwipeCancelled();
			ui.powerIndicator.Hide();
		}
	}

	public override void SwipeCancelled()
	{
		if (isReadyForSwipe)
		{
			ui.powerIndicator.Hide();
		}
	}
	
	public void LaunchBall(Vector2 launchVector, float launchTime)
	{

        lastShotInfo = CreateShotInfo(launchVector, launchTime);
        ShotInfoReceived(lastShotInfo);
        
	}

    protected ShotInfo CreateShotInfo(Vector2 launchVector, float launchTime)
    {
        return CreateShotInfo(launchVector.x, launchVector.y, launchTime);
    }
    
    /// <summary>
    /// Sideways is the swipe's x share of its length scaled to ±150, height is 0.6 × (y − 70)
    /// clamped to 0..170, and forward is 300. The direction is normalized, then scaled by 220 ×
    /// (1.5 − time/2.4). For example, swipe (0,200) over 0.6 s gives direction (0,78,300) and speed
    /// 275.
    /// </summary>
    protected ShotInfo CreateShotInfo(float launchVectorX, float launchVectorY, float launchTime)
    {
        
        // Normalizing vector           
        float hyp = Mathf.Sqrt(launchVectorX*launchVectorX+launchVectorY*launchVectorY);     
        float x = launchVectorX / hyp * 150f;            
        float y = 0.6f * Mathf.Clamp(launchVectorY - 70f,0f,170f);            
        float z = 300f;        
        Vector3 shotDirection = new Vector3(x,y,z);           
        shotDirection /= shotDirection.magnitude; // Normalize              
        shotDirection *= (1.5f - (launchTime/2.4f));              
        shotDirection *= 220f;

        return new ShotInfo(shotDirection);
    }

    public virtual void ShotInfoReceived(ShotInfo si) {
        lastShotInfo = si;
        // The zero-delay Invoke of ShootAfterDelay reads lastShotInfo, so it must be stored first.
        Invoke("ShootAfterDelay", 0f);
        isReadyForSwipe = false;
    }
    
    protected virtual void ShootAfterDelay()
    {
        ball.Fire(lastShotInfo);
                
        audioControl.PlayKick();
        
        if (levelController.keeperEnabled)
        {
            LaunchRandomKeeper();
        }
    
    }

	public void LaunchRandomKeeper()
	{
		// Random keeper target with x in −0.83..0.83 and y in −0.24..0.96.
		keeper.MoveToShotPosition(-((UnityEngine.Random.value * 500 - 250)/300), ((UnityEngine.Random.value * 300 - 60)/250));
	}
	
	public void IncreaseScore(int amount)
	{
		score += amount;
		ui.SetScore(score);
	}
	
	public void IncreaseMinionScore(int amount)
	{
		minionScore += amount;
		ui.SetMinionScore(minionScore);
	}

    public void AddBalls(int amount) 
    {
        balls += amount;
        ui.SetBallsLeft(balls);
    }
    
    public void AddTime(int seconds)
	{
        
		// Splits the seconds for the timer; for example, 135 becomes 2 minutes and 15 seconds.
		ui.minutes = seconds / 60;
		ui.seconds = seconds % 60;
		ui.SetupTimer();		
	}
	
	public int Score 
	{
		get {return score;}
	}
	
	public int MinionScore
	{
		get {return minionScore;}
	}
	
	public bool GateHit
	{
		get {return gateHit;}
	}
	
	public virtual void ToggleKeeper(bool enable)
	{
		keeper.gameObject.SetActive(enable);
		// Hides or shows the keeper's shadow along with it, through its hips.
		shadowController.ToggleShadowFor(keeper.hips, enable);
	}

    private void OnDestroy()
    {
        // Removes the BallHit subscription added in InitMatch, so a destroyed controller is not
        // called by later triggers.
        UnregisterFromMultiEvents();
    }
	
	public virtual bool IsMp()
	{
		return false;
	}

    void Update()
    {
    	// Escape opens the in-game menu.
    	if (Input.GetKeyDown(KeyCode.Escape))
		{
			ui.ShowMenuAction();
		}
    }	
}
