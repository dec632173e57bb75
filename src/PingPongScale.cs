/*
 * Pulses the object's scale down to 0.9 and back through iTween, one second each way, with no end.
 */
using UnityEngine;

public class PingPongScale : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		iTween.ScaleBy(gameObject, iTween.Hash("amount", new Vector3(0.9f, 0.9f, 0.9f), "time", 1.0f, "looptype", iTween.LoopType.pingPong));	
	}
}
