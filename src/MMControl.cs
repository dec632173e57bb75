using UnityEngine;
using System;

/// <summary>
/// Main menu scene global controller.
/// </summary>
public class MMControl : MonoBehaviour {

	/// <summary>
	/// The different possible game modes.
	/// </summary>
	private enum GameMode {
		None,
		Training,
		Multi,
		Championship,
		Challenge
	}

	/// <summary>
	/// The different menu panes.
	/// </summary>
	private enum Pane {
		Main,
		NationPickTraining,
		NationPickMP,
		NationPickChamp,
		NationPickChallenge,
		StadiumPickTraining,
		StadiumPickMP,
		ChampGroup,
		ChampLadder,
		ChampLoad,		
		ChampEliminated,
		ChampWon,
		Transition,
		None,
		MPWaiting,
		MPArena,
		MPModePick,
		Challenge,
		ChampPane
	}

	/// <summary>
	/// The current game mode chosen to play.
	/// </summary>
	private GameMode mode = GameMode.None;


	/// <summary>
	/// The black full screen overlay fader.
	/// </summary>
	public GameObject fader;

	/// <summary>
	/// The black full screen overlay fader loading text.
	/// </summary>
	public GameObject faderLoadingText;

	/// <summary>
	/// The collection of panes.
	/// </summary>
	public Panes panes;

	/// <summary>
	/// The current menu pane displayed.
	/// </summary>
	private MMPane currentPane;

	/// <summary>
	/// The pending menu pane that has to be displayed next.
	/// </summary>
	private Pane pendingPane;
	
	/// <summary>
	/// The index of the selected nation.
	/// </summary>
	public int selectedNation = -1;

	/// <summary>
	/// The index of the selected stadium (where the match is going to be played).
	/// </summary>
	public int selectedStadium;

	/// <summary>
	/// The index number of the selected challenge.
	/// </summary>
	public int selectedChallenge;

	/// <summary>
	/// The WindowManaged object.
	/// </summary>
	public WindowManager windowManager;

	/// <summary>
	/// Multiplayer's selected opponent's Nationality Variant (normal/alternate).
	/// </summary>
	public Nationality.Variant mpOpponentNationVariant;

	/// <summary>
	/// Gets a value indicating whether this user has the arena installed.
	/// </summary>
	/// <value><c>true</c> if this user has arena installed; otherwise, <c>false</c>.</value>
	private bool isArenaInstalled;
	
	/// <summary>
	/// The opponent's nation number.
	/// </summary>
	public int mpOpponentSelectedNation = -1;

	/// <summary>
	/// The player's nation selected by user before a tentative of contacting an opponent. Field is -1 if no nation has been picked for MP.
	/// </summary>
	public int mpPendingPlayerNation = -1;
	
	/// <summary>
	/// The challenge popup.
	/// </summary>
	public GameObject challengePopup;

	/// <summary>
	/// The challenge name text mesh.
	/// </summary>
	public TextMesh challengeNameMesh;

	/// <summary>
	/// Already picked nation popup overlay.
	/// </summary>
	public GameObject alreadyPickedOverlay;

	/// <summary>
	/// Connection unavailble popup overlay.
	/// </summary>
	public GameObject connectionUnavailableOverlay;

	/// <summary>
	/// Opponent paused game popup overlay.
	/// </summary>
	public GameObject opponentPausedOverlay;

	/// <summary>
	/// The MP mode. It can be either for Season or for Arena Battle.
	/// </summary>
	public int mpMode;
	
	/// <summary>
	/// Flag that indicates if the multiplayer opponent has dropped and the player should be notified when he can ser the pending result screen.
	/// </summary>
	private bool mpShouldNotifyAboutMissed = false;

	/// <summary>
	/// Awake is called when the script instance is being loaded. Assign global names and initialize them.
	/// </summary>
	void Awake() {

		// Initialize all global variables and the MMControl class.
		Global.Init();
		Global.actualGameMode = "Training";
		selectedChallenge = Global.unlockedChallenge;
		
		// Initialize Flurry once.
		if( !Global.flurryInitialized ) {
			Global.flurryInitialized = true;
		}
		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.010f;
		fader.SetActive( true );
		fader.collider.enabled = false;
		iTween.FadeTo( fader, 0, 0.3f );
		
		// If the User has accepted a match request
		if( Global.hasAcceptedMultiplayer ) {	
		
			// Set the boolean to false.
			Global.hasAcceptedMultiplayer = false;
			
			// Go to the nation pick pane.
			SwitchToPane( Pane.NationPickMP );
		}
		// Otherwise if there is an open Championship, set the Championship mode to CHAMPIONSHIP mode.
		else if( Global.championship != null ) {
			
			if( Global.championship.hasJustFinished ) {
				mode = GameMode.Championship;
				if( Global.championship.eliminated ) {
					SwitchToPane( Pane.ChampEliminated );
				} else {
					
					if( Global.championship.IsPlayerChampion() ) {
						SwitchToPane( Pane.ChampWon );
					} else {
						if( Global.championship.ShouldShowGroupPane() ) {
							SwitchToPane( Pane.ChampGroup );
						} else {
							SwitchToPane( Pane.ChampLadder );
						}
					}
					
				}
			} else {
				SwitchToPane( Pane.Main );
			}

			Global.championship.hasJustFinished = false;
		} else {
			SwitchToPane( Pane.Main );
		}
		
		// Load the achievements.
		AchievementsController.LoadAchievements();
	}

	/// <summary>
	/// This function is called when the MonoBehaviour will be destroyed.
	/// </summary>
	void OnDestroy() {	
	}

	/// <summary>
	/// Start is called just before any of the Update methods is called the first time. Unloads any assets
	/// </summary>
	void Start() {
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Switches to pane by changing the pendingPane variable.
	/// </summary>
	/// <param name="pane">The selected page.</param>
	private void SwitchToPane( Pane pane ) {
		
		// Sets pendingPane to pane.
		pendingPane = pane;
		
		// If there is a currentPane (nation selection pane), call it's Hide() function.
		if( currentPane ) {
			currentPane.Hide();
		} else {
			
			// Otherwise, simulate finishing a transition.
			CurrentMenuHidingFinished();
		}
	}
	
	/// <summary>
	/// Currents the menu hiding finished.
	/// </summary>
	public void CurrentMenuHidingFinished() {
		switch( pendingPane ) {
		case Pane.ChampPane:
			currentPane = panes.champPane;
			panes.champPane.Show("NationPickChamp", "ShowMain", "ShowMain");
			break;
		case Pane.Main:
			mode = GameMode.None;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			break;
		case Pane.NationPickTraining:
			currentPane = panes.nationPick;
			panes.nationPick.Show( "ShowStadiums", "ShowMain", "ShowMain", false );
			break;
		case Pane.NationPickChamp:
			currentPane = panes.nationPick;
			panes.nationPick.Show( "StartChamp", "ShowMain", "ShowMain", false );
			break;
			
		case Pane.NationPickChallenge:
			currentPane = panes.nationPick;
			panes.nationPick.Show( "Game", "ChallengeAction", "ShowMain", false );
			break;
		case Pane.StadiumPickTraining:
			currentPane = panes.stadiumPick;
			panes.stadiumPick.Show( "Game", "TrainingAction", "TrainingAction", false );
			break;
		case Pane.StadiumPickMP:
			mode = GameMode.Multi;
			currentPane = panes.stadiumPick;
			panes.stadiumPick.Show( "MPOpenFriendlist", "ShowMPGameModePicker", "ShowMPGameModePicker", true );
			break;
		case Pane.ChampGroup:
			currentPane = panes.champGroup;
			panes.champGroup.Show( "ExitFromGroupPane", "ShowMain", "ShowMain" );
			break;
		case Pane.ChampLadder:
			currentPane = panes.champLadder;
			panes.champLadder.Show( "Game", "ShowMain", "ShowMain" );
			break;
		case Pane.ChampLoad:
			currentPane = panes.champLoad;
			panes.champLoad.Show( null, "ShowMain", "ShowMain" );
			break;		
		case Pane.ChampWon:
			currentPane = panes.champWon;
			panes.champWon.Show( null, "ShowMain", "ShowMain" );
			ChampionshipInfo.Clear();
			break;		
		case Pane.ChampEliminated:
			currentPane = panes.champEliminated;
			panes.champEliminated.Show( null, "ShowMain", "ShowMain" );
			ChampionshipInfo.Clear();
			break;
		case Pane.MPWaiting:
			currentPane = panes.mpWaiting;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			panes.mpWaiting.Show();
			break;
		case Pane.MPArena:
			currentPane = panes.mpArena;
			panes.mpArena.Show( null, "ShowMain", "ShowMain" );
			break;
		case Pane.MPModePick:
			mode = GameMode.Multi;
			currentPane = panes.mpModePick;
			panes.mpModePick.Show( null, "ShowMainFromMP", "ShowMainFromMP" );
			break;
		case Pane.Challenge:
			challengeNameMesh.text = "Challenge " + (selectedChallenge + 1);
			challengePopup.SetActive( true );
			break;
		case Pane.Transition: break;
		}
		
		pendingPane = Pane.Main;
	}
	
	/// <summary>
	/// Switches the view to main pane.
	/// </summary>
	private void ShowMain() {
		SwitchToPane( Pane.Main );
	}

	/// <summary>
	/// Switches the view to Training Stadium Pick pane.
	/// </summary>
	private void ShowStadiums() {
		SwitchToPane( Pane.StadiumPickTraining );
	}

	/// <summary>
	/// Switches the view to Multiplayer Stadium Pick pane.
	/// </summary>
	private void ShowMPStadiums() {
		SwitchToPane( Pane.StadiumPickMP );
	}
	
	/// <summary>
	/// Switches the view to show the MP Mode Picker pane.
	/// </summary>
	private void ShowMPGameModePicker() {
		SwitchToPane( Pane.MPModePick );
	}	

	private void ShowMainFromMP() {
		SwitchToPane( Pane.Main );
	}

	private void MPOpenFriendlist() {
		SwitchToPane( Pane.MPWaiting );
	}
	
	/// <summary>
	/// Training Action. Executed after the user has picked a nation in the pane.
	/// </summary>
	public void TrainingAction() {
		mode = GameMode.Training;
		SwitchToPane( Pane.NationPickTraining );
	}

	/// <summary>
	/// Challenge Action. Executed after the user has picked a nation in the pane.
	/// </summary>
	public void ChallengeAction() {
		mode = GameMode.Challenge;
		SwitchToPane( Pane.Challenge );
	}

	public void ChallengeNationPick(){
		mode = GameMode.Challenge;
		SwitchToPane( Pane.NationPickChallenge );
	}
	
	public void TrophyAction() {
		mode = GameMode.Championship;
		SwitchToPane( Pane.ChampPane );
	}

	private void NationPickChamp() {
		SwitchToPane( Pane.NationPickChamp );
	}
	
	/// <summary>
	/// Champ Action.
	/// </summary>
	public void ChampAction() {
		mode = GameMode.Championship;		
		if( ChampionshipInfo.CanLoad () ) {
			Global.LoadChampionship();
			if( Global.championship.eliminated ) {
				SwitchToPane( Pane.ChampEliminated );
			} else {
				if( Global.championship.IsPlayerChampion() ) {
					SwitchToPane( Pane.ChampWon );
				} else {
					SwitchToPane( Pane.ChampLoad );
				}
				
			}
		} else {
			SwitchToPane( Pane.NationPickChamp );
		}
	}
	
	/// <summary>
	/// Exits from group pane.
	/// </summary>
	public void ExitFromGroupPane() {
		
		ChampionshipInfo championship = Global.championship;
		
		if( championship != null ) {
			
			if( championship.phase == ChampionshipInfo.ChampionshipPhase.GroupStage ) {
				Game();
			} else {
				SwitchToPane( Pane.ChampLadder );
			}
		}
		
	}
	
	/// <summary>
	/// Starts the new champ.
	/// </summary>
	public void StartChamp() {
		Global.NewChampionship( selectedNation );
		SwitchToPane( Pane.ChampGroup );
	}
	
	/// <summary>
	/// Erases the champ and shows main.
	/// </summary>
	public void EraseChampAndShowMain() {
		ChampionshipInfo.Clear();
		SwitchToPane( Pane.Main );
	}
	
	/// <summary>
	/// Continue Championship.
	/// </summary>
	public void LoadChampionship() {
		if( Global.championship.phase == ChampionshipInfo.ChampionshipPhase.GroupStage ) {
			SwitchToPane( Pane.ChampGroup );
		} else {
			SwitchToPane( Pane.ChampLadder );
		}
	}
	
	/// <summary>
	/// Starts the new championship.
	/// </summary>
	public void StartNewChampionship() {
		ChampionshipInfo.Clear();
		SwitchToPane( Pane.NationPickChamp );
	}
	
	/// <summary>
	/// Game.
	/// </summary>
	public void Game() {
		switch( mode ) {
		case GameMode.Training:
			MatchInfo.NewTrainingMatch( selectedNation, selectedStadium );
			FadeOutAndLoadMatch();
			break;	
		case GameMode.Championship:
			Global.championship.InitNextMatch();
			FadeOutAndLoadMatch();
			break;
		case GameMode.Multi:
			break;
		case GameMode.Challenge:
			MatchInfo.NewChallengeMatch( selectedNation, selectedStadium, selectedChallenge );
			FadeOutAndLoadMatch();
			break;
		}
	}
	
	/// <summary>
	/// Fades the out and load match.
	/// </summary>
	public void FadeOutAndLoadMatch() {
		fader.collider.enabled = true;
		faderLoadingText.SetActive( true );
		iTween.FadeTo( fader, 1, 0.5f );
		Invoke( "LoadMatch", 0.6f );
	}
	
	private void LoadMatch() {
		Global.matchInfo.StartMatch();
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {

		// If the user presses Escape.
		if( Input.GetKeyDown(KeyCode.Escape) ) {

			// Go back, cancelling the last action.
			windowManager.CancelAction();
		}
	}

	/// <summary>
	/// Cancels the action.
	/// </summary>
	public void CancelAction() {

		// If the current pane is open.
		if( currentPane != null ) {

			// Cancel the last action from the pane.
			currentPane.CancelAction();
		} 
	}

	/// <summary>
	/// Debugs the advance championship.
	/// </summary>
	private void DebugAdvanceChamp() {
		if( Global.championship != null ) {
			Global.championship.AdvancePhase( 5, 3 );
			Application.LoadLevel("Menu");
		}
	}
	
	/// <summary>
	/// Hides the connection unavailable overlay.
	/// </summary>
	private void HideConnectionUnavailable() {
		connectionUnavailableOverlay.SetActive( false );
	}
	/// <summary>
	/// User input: Reject the survey prompt.
	/// </summary>
	private void RejectGree() {
		windowManager.HideGreePrompt();
	}
	
	/// <summary>
	/// If user accepted the tutorial, start Tutorial match.
	/// </summary>
	private void AcceptTutorialPrompt() {
		MatchInfo.NewTutorial();
		windowManager.HideTutorialPrompt();
		FadeOutAndLoadMatch();
	}
	
	/// <summary>
	/// If user rejected the tutorial, hide prompt and do nothing.
	/// </summary>
	private void RejectTutorialPrompt() {
		windowManager.HideTutorialPrompt();		
	}

	/// <summary>
	/// Quits the game.
	/// </summary>
	public void QuitGame() {
		Application.Quit();
	}
	
	/// <summary>
	/// Unregisters from flurry service the event when being disconnected from internet.
	/// </summary>
	/// <param name='obj'>Object.</param>
	public void UnregisterFlurry( string obj ) {
	}
	
	/// <summary>
	/// Shows the already picked nation popup and depaints the nation picked by the opponent.
	/// </summary>
	private void ShowAlreadyPicked() {
		if( mpOpponentSelectedNation == 0 ) {
			panes.nationPick.NationPickedByNum( 1 );
		} else {
			
			panes.nationPick.NationPickedByNum( 0 );
		}
		
		alreadyPickedOverlay.SetActive( true );
		
		// Schedule hiding the popup after 1s.
		CancelInvoke("HideAlreadyPicked");
		Invoke("HideAlreadyPicked", 1.0f );
	}
	
	/// <summary>
	/// Hides the already picked popup.
	/// </summary>
	private void HideAlreadyPicked() {
		alreadyPickedOverlay.SetActive( false );
	}
	
	/// <summary>
	/// Sends the challenge info to the challenge system.
	/// </summary>
	private void SendChallenge() {
	}

	/// <summary>
	/// Hides the popups.
	/// </summary>
	public void HidePopups() {
		challengePopup.SetActive( false );
	}
	
	/// <summary>
	/// Connections cancelled.
	/// </summary>
	public void ConnectionCancelled() {
		if( mode == GameMode.Multi ) {
			SwitchToPane( Pane.Main );
		}
	}
}
