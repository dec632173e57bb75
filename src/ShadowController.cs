/*
 * Fakes ground shadows by placing each shadow at its object's x and z on the floorY plane every
 * frame; shadows and shadowedObjects are parallel lists. If nothing calls AddShadow before Start,
 * the first three preset pairs are used. AddShadow clones a ball or player shadow, parents it here
 * and tracks every entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadowController : MonoBehaviour {

	public List<Transform> shadowedObjects = new List<Transform>();
	public List<Transform> shadows   = new List<Transform>();
	public Transform ballShadow, playerShadow;
	
	int shadowNum;
	public float floorY;

	bool isInitialized = false;

	void Init() {
		shadowNum = 0;
		enabled = false;

		isInitialized = true;
	}
	
	void Start () {
		if(!isInitialized) {
			Init();

			shadowNum = 3;
			enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < shadowNum; i++) {
			Vector3 pos = shadowedObjects[i].position;

			shadows[i].position = new Vector3(pos.x, floorY, pos.z);
		}
	}

	public void AddShadow(Transform tf, bool largeShadow) {
		if(!isInitialized) {
			Init();
		}

		shadowedObjects.Add(tf);

		Transform shadowObj = Instantiate(largeShadow ? playerShadow : ballShadow) as Transform;
		shadowObj.parent = transform;
		shadows.Add(shadowObj);

		shadowNum = shadowedObjects.Count;
		enabled = true;
	}

	public void ToggleShadowFor(Transform shadowedObject, bool enable) {
		int index = shadowedObjects.IndexOf(shadowedObject);
		// Objects that are not tracked are ignored.
		if(index != -1) {
			shadows[index].gameObject.SetActive(enable);
		}
	}
}
