/*
 * Fire shows every firework object after its own random 0.1 to 0.5 s delay and hides it 2 s later;
 * the static instance is set in Start.
 */
using UnityEngine;
using System.Collections;

public class Fireworks : MonoBehaviour {

	public GameObject[] fireworks;

	public static Fireworks instantiate;
	// Use this for initialization
	void Start () {
		instantiate = this;
	}

	public void Fire() {
		for(int i = 0; i < fireworks.Length; i++) {
			StartCoroutine(StartFirework(i));
		}
	}


	IEnumerator StartFirework(int num) {

		yield return new WaitForSeconds(Random.Range(0.1f, 0.5f));
		fireworks[num].SetActive(true);
		yield return new WaitForSeconds(2.0f);
		fireworks[num].SetActive(false);
	}
}
