/*
 * Practice variant of the penalty controller. It starts the match at once without a coin flip, and
 * FinishTurn only resets and starts another turn, so roles never swap back and rounds never
 * advance.
 */
using UnityEngine;

public class GameControllerTraining : GameControllerPenalty {
	
	private void Start () {	
		StartMatch();
		
		if (Global.actualGameMode.Equals("Training")) {
			GameObject combo = GameObject.Find("Combo");
			GameObject highScore = GameObject.Find("HighScore");
			GameObject score = GameObject.Find("Score");
			combo.SetActive(false);
			highScore.SetActive(false);
			score.SetActive(false);
		}
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (GlobalController.instantiate.inGameShopActive) {
				InGameShop.instantiate.HideShop();
			} else if (NoFoundsPopup.instantiate.noFoundsPopup.activeSelf) {
				NoFoundsPopup.instantiate.HideNoFoundsPopup();
			} else if (NoFoundsPopup.instantiate.exitPopup.activeSelf) {
				NoFoundsPopup.instantiate.HideExitPopup();
			} else if (Global.actualGameMode != "Training" && BoostsDescription.instantiate.Popup.activeSelf) {
				BoostsDescription.instantiate.HidePopup();
			} else if (Ball.canExit && Boosts.canExit) {
				NoFoundsPopup.instantiate.ShowExitPopup();
			}
		}
	}
	
	/// <summary>
	/// Replaces the round logic, so the isLastTurn and isLastRound values set in TurnResult are
	/// never acted on.
	/// </summary>
	protected override void FinishTurn () {
		Reset();
		StartTurn();
	}
	
	public override void SwapRolesAndRestart () {
		// Here the swap persists, because this FinishTurn does not swap back.
		SwapRoles();
		
		CancelInvoke("LaunchRandomBall");
		CancelInvoke("FinishTurnWithSlider");
		FinishTurn();
	}
}
