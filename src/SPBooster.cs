/*
 * Moves a booster endlessly between random children of levelController named "Shield". It parents
 * itself to whichever child it passes within 0.5 units of, and SPShield looks for a child named
 * "Booster" to double its amounts. Show places it on the first child and starts the chain.
 */
using UnityEngine;

public class SPBooster : MonoBehaviour {

	/**
	 * 	This script should be added to Booster
	 **/
	public Transform levelController;
	
	private void Init() {
		gameObject.SetActive( true );
		if (levelController.childCount > 0) {
			transform.position = levelController.GetChild(0).position;
			// A zero-delay Invoke starts the move chain, and each finished move calls MoveToRandom
			// again through oncomplete.
			Invoke("MoveToRandom", 0);
		}
	}
	
	private void Check() {
		float minDistance = 9999;
		int nearest = -1;
		if (levelController.childCount > 0) {
			for (int i=0; i < levelController.childCount; i++) {
				if (minDistance > Vector3.Distance(transform.position, levelController.GetChild(i).position) ) {
					minDistance = Vector3.Distance(transform.position, levelController.GetChild(i).position);
					nearest = i;
				}
			}
			
			// Check runs on every tween update, so the parent changes as the booster enters or
			// leaves a child's 0.5 radius.
			if (minDistance < 0.5f) {
				transform.parent = levelController.GetChild(nearest);
			} else {
				transform.parent = null;
			}
		}
	}
	
	private void MoveToRandom() {
		if ( levelController.childCount > 0 ) {
			int random = UnityEngine.Random.Range(0, levelController.childCount);
			while ( levelController.GetChild(random).name != "Shield" ) {
				random = UnityEngine.Random.Range(0, levelController.childCount);
			}
			// Travel time scales with distance, so 4 units take 6 seconds and speed stays
			// constant.
			float moveTime = Vector3.Distance(transform.position, levelController.GetChild(random).position) * 1.5f;

			iTween.MoveTo( gameObject, iTween.Hash("position", levelController.GetChild(random).position, "isLocal", false, "time", moveTime, "easetype", iTween.EaseType.linear, "onupdatetarget", gameObject, "onupdate", "Check", "oncompletetarget", gameObject, "oncomplete", "MoveToRandom"));

		}
		
	}
	
	public void Hide() {
		gameObject.SetActive( false );
	}

	public void Show() {
		gameObject.SetActive( true );
		Init();
	}

}
