/*
 * Trigger and collision handler for field zones. When the object named Ball enters, it records a
 * miss for the current game mode, or plays goal effects for zones under PointFields, and then
 * raises TriggerFiredEvent with this zone's type. The static triggerEntered flag lets only the
 * first trigger entry act until something resets it, and the static turnedOff flag, once set,
 * blocks further Arcade ball loss. In Arcade, running out of balls either schedules SecondChance
 * or saves the high score and stats and opens the end screen after 1.5 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class GameTrigger : MonoBehaviour {

	public static bool triggerEntered = false;

	public enum Type {
		Miss,
		Gate,
		Keeper,
		Goal,
		/// <summary>
		/// Out is an alias with the same value as Miss.
		/// </summary>
		Out = Miss
	};

	public TextMesh combo;
	public HighScore highScore;
	public MeshRenderer[] balls;
	public GameObject ballsOnObj;
	public GameObject[] ballsGO;

	GameObject shooterCam;
	public EndGameScreenController endGameScrController;

	public GameObject secondChanceObj;

	public Type type;
	public PointFieldsController pointFieldsController;
	LookAtGate lookAtGate;
	public static bool turnedOff;
	
	public delegate void TriggerFired(Type type);
	public static event TriggerFired TriggerFiredEvent;

	void Start() {
		GameObject[] cams = GameObject.FindGameObjectsWithTag("MainCamera");
		for(int i = 0; i < cams.Length; i++) {
			if(cams[i].name.Equals("ShooterCam")) {
				shooterCam = cams[i];
			}
		}
		ballsGO = Initializator.ballsGO;
	}
	
	void OnTriggerEnter(Collider collider) {

		// Nothing happens without a subscriber, so the invoke at the end always has a target.
		if(TriggerFiredEvent != null && collider.gameObject.name == "Ball") {
			if(triggerEntered) {
				return;
			}
			triggerEntered = true;

			if(type == Type.Miss) {
				AudioControl.AC.PlayCrowdMiss();

				if(Time.timeScale != 1.0f) {
					GameObject.FindGameObjectWithTag("Boosts").GetComponent<Boosts>().ChangeTimeScale();
				}
				if(Global.actualGameMode == "Arcade") {
					Statistics.arcadeMissedFieldGoals++;
					Statistics.SaveStats();
					if(!turnedOff) {
						Global.ballsLeft--;
						if(Global.ballsLeft == 0) {
							TurnBallOff();
							
							if(Boosts.secondChanceEquiped) {
								Invoke("SecondChance", 1.5f);
							}
							else {
								highScore.SaveHighScore();
								
								Statistics.totalGamesCompleted++;
								Statistics.arcadeGamesCompleted++;
								Statistics.arcadeKickAccuracy = (int)((float)Statistics.arcadeFieldGoalsMade / Statistics.arcadeKicksAttemted * 100.0f);
								if(Global.maxMultiplier > Statistics.arcadeHighestCombo) {
									Statistics.arcadeHighestCombo = Global.maxMultiplier;
								}
								Global.maxMultiplier = 1;
								
								Statistics.SaveStats();
								
								
								pointFieldsController.ToggleUiControlEnable(false);
								Boosts.TurnOffBoosts();
								Invoke("ShowEndGameScreen", 1.5f);
							}

						}
						else {
							TurnBallOff();
							Global.multiplier = 1;
							PointFieldsController.streak = 0;
							combo.text = string.Empty + Global.multiplier;
						}
					}
				}
				else if(Global.actualGameMode == "TimeAttack") {
					Statistics.taMissedFieldGoals++;
					Statistics.SaveStats();

					Global.multiplier = 1;
					PointFieldsController.streak = 0;
					combo.text = string.Empty + Global.multiplier;
				}
			}

			if(gameObject.name != "FieldCollider") {
				// The zone needs a parent; only zones under PointFields count as hits and play the
				// goal effects.
				if(gameObject.transform.parent.name.Equals("PointFields")) {
					AudioControl.AC.PlayCrowdGoal();
					AudioControl.AC.PlayGoal();
					Fireworks.instantiate.Fire();
					pointFieldsController.MeshVisibility(gameObject.name, false);
					PointFieldsController.fieldHit = true;
					GameObject[] cams = GameObject.FindGameObjectsWithTag("MainCamera");
					for(int i = 0; i < cams.Length; i++) {
						if(cams[i].name.Equals("ShooterCam")) {
							lookAtGate = cams[i].GetComponent<LookAtGate>();
						}
					}
				}
			}
			
			TriggerFiredEvent(type); 
		}
	}

	void SecondChance() {
		Initializator.instantiate.ballsObj[0].SetActive(true);
		// Gives back one ball and uses up the equipped second chance, so it is granted only once
		// until it is equipped again.
		Global.ballsLeft++;

		Boosts.secondChanceEquiped = false;
		float time = 0.7f;

		// The second tween is delayed by the first one's duration, so the badge pops in over 0.7 s
		// and then shrinks to zero over 0.7 s.
		iTween.ScaleTo(secondChanceObj, iTween.Hash("time", time, "scale", new Vector3(1.0f, 1.0f, 1.0f), "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(secondChanceObj, iTween.Hash("time", time, "scale", new Vector3(0, 0, 0), "easetype", iTween.EaseType.easeOutBounce, "delay", time));
	}

	void ShowEndGameScreen() {
		endGameScrController.ShowEndGameScreen();
	}

	void TurnBallOff() {
		if(turnedOff) {
			return;
		}
		// Indexes with the count after the decrement: going from 3 balls to 2 hides ballsGO[2].
		ballsGO[Global.ballsLeft].SetActive(false);
		turnedOff = true;
	}

	public void TurnAllBallsOn() {
		MeshRenderer[] balls = ballsOnObj.GetComponentsInChildren<MeshRenderer>();
		for(int i = 0; i < balls.Length; i++) {
			balls[i].material.SetFloat("_Blend", 0.0f);
		}
	}

	IEnumerator BlendBallTex(Transform mat) {
		mat.gameObject.SetActive(false);
		yield return null;
	}
	
	void OnCollisionEnter(Collision collision) {
		
		// Plays the impact sound only above a relative speed of 2; any exception from playing it
		// is ignored.
		if(collision.relativeVelocity.magnitude > 2) {
			try {
				audio.Play();
			}
			catch {}
		}

		// Collisions raise the event without the triggerEntered check.
		if(TriggerFiredEvent != null && collision.collider.gameObject.name == "Ball") {
			TriggerFiredEvent(type);
		}
	}
}
