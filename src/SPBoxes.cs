/*
 * Breakable score box. When the ball hits it, the box adds its reward, floats a "+reward" label,
 * resets the ball for another swipe and fades away to be destroyed.
 */
using UnityEngine;

public class SPBoxes : MonoBehaviour {

	public Transform points;
	public int reward;
	
	// related objects
	private GameControllerChallenge GC;
	private Vector3 startPosition;
	
	void Start () {
		// related objects
		GC = GameObject.Find("_GameController").GetComponent<GameControllerChallenge>();
		startPosition = points.position;
		// The label's start point sits 2 units lower on z and 0.5 higher on y than the points
		// template, and it is applied as a local position under the box's parent.
		startPosition.z -= 2;
		startPosition.y += 0.5f;
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.collider.name == "Ball") {
			// The box waits 1 s, fades over 1 s, then destroys itself.
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "delay", 1f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onCompleteDestroy"));
			
			if (reward != 0) {
				GC.IncreaseScore( reward );
				ShowText(reward);
			}

			GC.Invoke( "BallReset", 0 );
			GC.isReadyForSwipe = true;
		}
	}
	
	private void onCompleteDestroy() {
		Destroy(gameObject);
	}

	// Craete points text above the box
	private void ShowText (int amount) {
		Transform label = (Transform)Instantiate(points);
		label.GetComponent<TextMesh>().text = "+" + amount.ToString ();
		label.parent = transform.parent;
		label.localPosition = startPosition;
		// The label animation chains through callbacks: it fades in over 0.5 s, then Move drifts
		// it by (-1, 0.5, 0) at speed 1, then FadeOut fades it to zero.
		iTween.FadeTo(label.gameObject, iTween.Hash("alpha", 1f, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "Move", "easetype", iTween.EaseType.linear, "oncompleteparams", label.gameObject));
	}
	
	private void Move (GameObject label) {
		iTween.MoveBy(label, iTween.Hash("amount", new Vector3(-1f, 0.5f, 0f), "speed", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "FadeOut", "oncompleteparams", label.gameObject));
	}
	
	private void FadeOut (GameObject label) {
		iTween.FadeTo (label, iTween.Hash ("alpha", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
}
