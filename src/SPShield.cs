/*
 * Scoring shield target. The first ball hit while it is active awards reward, deactivates it and
 * swaps its material; later hits subtract the same amount until RestartMat re-arms it, which
 * happens after 3 s only in OnlyTimeMode. A Booster parented under it doubles every amount. The
 * player's ball scores through IncreaseScore and the opponent's through IncreaseMinionScore; the
 * two public Collision methods replay the same effects and state change without touching the
 * score.
 */
using UnityEngine;

public class SPShield : MonoBehaviour {
	public int positionInList = -1;
	public GameControllerChallenge control;
	public AudioSource shieldHit;
	public GameObject shieldPrefab;
	public Material shieldMat;
	public Transform points;
	public Renderer mr;

	public int reward;
	
	public Material pointsMat;
	public Material opponentPointsMat;

	public Transform[] path;

	private Vector3 startPosition;
	private Material startMaterial;
	private bool boosterActive;
	private bool isActive;
	
	// function for initialization
	void Start() {
		isActive = true;
		startMaterial = mr.material;
		startPosition = path[0].localPosition;
		boosterActive = false;
	}
	
	// function for update
	void Update() {
		// This is rechecked every frame because SPBooster reparents itself as it roams; a child
		// named "Booster" doubles rewards and penalties.
		if (transform.Find ("Booster"))
			boosterActive = true;
		else
			boosterActive = false;
	}
	
	// function for collision action
	void OnCollisionEnter(Collision collision) {
		if (isActive) {
			// Any collision while the shield is active, not only a ball, spins shieldPrefab by -2
			// turns around local Y over 3 s with an overshooting ease.
			iTween.RotateBy(shieldPrefab, iTween.Hash("amount", new Vector3(0, -2, 0), "isLocal", true, "time", 3f, "easetype", iTween.EaseType.easeOutBack));
		}

		if (collision.collider.name == "Ball") {
			if (!isActive) {
				// With reward 10 and a booster, the first hit gives +20 and each later hit gives
				// -20 until the shield is re-armed.
				control.IncreaseScore( boosterActive ? (-2 * reward) : -reward);
				ShowText( boosterActive ? (-2 * reward) : -reward, false);
			} else {
				isActive = false;
				control.IncreaseScore( boosterActive ? (2 * reward) : reward);
				shieldHit.Play();
				ShowText( boosterActive ? (2 * reward) : reward, false);
				// A fresh copy of shieldMat marks the spent state, and RestartMat puts the cached
				// starting material back.
				mr.material = (Material) Instantiate(shieldMat);
				if (control.levelController.currentLevelMode == LevelMode.OnlyTimeMode) {
					Invoke("RestartMat", 3f);
				}
			}

			if (control.IsMp()) {
			}
		} else if (collision.collider.name == "BallOpponent"){

			if (!isActive) {
				control.IncreaseMinionScore ( boosterActive ? (-2 * reward) : -reward);
				ShowText( boosterActive ? (-2 * reward) : -reward, true);

			} else {
				isActive = false;
				control.IncreaseMinionScore( boosterActive ? (2 * reward) : reward);
				ShowText( boosterActive ? (2 * reward) : reward, true);
				mr.material = (Material) Instantiate(shieldMat);
				if (control.levelController.currentLevelMode == LevelMode.OnlyTimeMode) {
					Invoke("RestartMat", 3f);
				}
			}

			if (control.IsMp()) {
			}

		}
	}

	public void CollisionWithBall()
	{
		if (isActive) {
			iTween.RotateBy(shieldPrefab, iTween.Hash("amount", new Vector3(0, -2, 0), "isLocal", true, "time", 3f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		if (!isActive) {
			ShowText(boosterActive ? (-2 * reward) : -reward, false);
		} else {
			isActive = false;
			shieldHit.Play();
			ShowText(boosterActive ? (2 * reward) : reward, false);
			mr.material = (Material) Instantiate(shieldMat);
			if (control.levelController.currentLevelMode == LevelMode.OnlyTimeMode) {
				Invoke("RestartMat", 3f);
			}
		}
	}
	
	public void CollisionWithMinion()
	{
		if (isActive) {
			iTween.RotateBy(shieldPrefab, iTween.Hash("amount", new Vector3(0, -2, 0), "time", 3f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		if (!isActive) 
		{
			ShowText(boosterActive ? (-2 * reward) : -reward, true);
		}
		else
		{
			isActive = false;
			ShowText(boosterActive ? (2 * reward) : reward, true);
			mr.material = (Material) Instantiate(shieldMat);
			if (control.levelController.currentLevelMode == LevelMode.OnlyTimeMode) 
			{
				Invoke("RestartMat", 3f);
			}
		}
	}

	// function for showting score
	private void ShowText(int amount, bool opponent) {
		Transform label = (Transform) Instantiate(points);
		// Only positive amounts get a plus sign, so 0 prints "0" and -10 prints "-10".
		if (amount > 0)
			label.GetComponent<TextMesh> ().text = "+" + amount.ToString (); 
		else
			label.GetComponent<TextMesh> ().text = amount.ToString (); 

		if (opponent)
			label.renderer.material = opponentPointsMat;
		else
			label.renderer.material = pointsMat;
		
		label.parent = transform;
		// The label starts at path[0]'s local position under the shield, fades in over 0.5 s,
		// follows path for 2 s while growing, fades out during the second half, and is then
		// destroyed by RemoveText.
		label.localPosition = startPosition;
		iTween.FadeTo(label.gameObject, iTween.Hash("alpha", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(label.gameObject, iTween.Hash("path", path, "movetopath", false, "time", 2f, "easetype", iTween.EaseType.easeInSine));
		iTween.ScaleAdd(label.gameObject, iTween.Hash("amount", new Vector3(0.1f, 0.1f, 0.1f), "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(label.gameObject, iTween.Hash("alpha", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 1f, "oncompletetarget", gameObject, "oncompleteparams", label.gameObject, "oncomplete", "RemoveText"));
	}
	
	private void RemoveText(GameObject label) {
		Destroy(label);
	}
	
	public void RestartMat(){
		isActive = true;
		Destroy(mr.sharedMaterial);
		mr.material = startMaterial;
	}
	

	
}
