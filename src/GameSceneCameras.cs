/*
 * Serializable camera set. Reset enables only the stadium camera and records it; each Enable
 * method then turns its camera on and the recorded one off. The shooter-camera animation index is
 * exchanged as a decimal string through StateToString and StringToState.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class GameSceneCameras {

	public Camera shooterCam;
	public Camera keeperCam;
	public Camera coinFlipCam;
	public Camera matchResultsCam;
	public Camera stadiumCam;
	public Camera challengeCam;
	
	Camera currentCam;
	private string[] anims = { "ShooterCam@MoveIn", "ShooterCam@MoveAfterShot", "ShooterCam@GateCloseup" };
	public Animation shooterCamAnim;
	int currentAnimNum;
	
	public void EnableChallengeCam() {
		SwitchToCam(challengeCam);
	}
	
	public void EnableShooterCam() {
		SwitchToCam(shooterCam);
	}
	
	public void EnableKeeperCam() {
		SwitchToCam(keeperCam);
	}
	
	public void EnableMatchResultsCam() {
		SwitchToCam(matchResultsCam);
	}
	
	public void EnableCoinFlipCam() {
		SwitchToCam(coinFlipCam);
	}
	
	
	/// <summary>
	/// Reset must run first, since this disables currentCam. Switching to the current camera does
	/// nothing.
	/// </summary>
	void SwitchToCam(Camera newCam) {
		if(currentCam != newCam) {
			newCam.enabled = true;
			currentCam.enabled = false;
			
			currentCam = newCam;
		}
	}
	
	public void ShooterCamPlay(int animNum) {
		currentAnimNum = animNum;
	}
	
	public string StateToString() {
		return currentAnimNum.ToString();
	}
	
	public void StringToState(string stateString) {
		// Plays only when the index changes; the value must be 0, 1 or 2 to index anims.
		int state = int.Parse(stateString);
		if(currentAnimNum != state) {
			currentAnimNum = state;
			shooterCamAnim.Play(anims[currentAnimNum]);
		}
		
	}

	public void Reset() {
		stadiumCam.enabled = true;
		shooterCam.enabled = false;
		keeperCam.enabled = false;
		coinFlipCam.enabled = false;
		matchResultsCam.enabled = false;
		challengeCam.enabled = false;
		
		currentCam = stadiumCam;
	}
}
