/*
 * Every frame it casts along the ball's velocity and stores the x of any hit on the lm layers in
 * the shared rayX. Past z 58.99449 it also casts backward against the field layers.
 */
using UnityEngine;

public class BallTrack : MonoBehaviour {

	private Vector3 lastPos;

	private RaycastHit hit;
	public LayerMask lm;
	public LayerMask lmField;
	public static float rayX;

	private int layerMask, fieldLayerMask;
	

	Transform tr;
	GameObject go;
	bool fieldFounded;
	string fieldFoundTag;
	Ball ball;

	// Use this for initialization
	void Start () {
		layerMask = lm.value;
		fieldLayerMask = lmField.value;
		tr = transform;
		go = gameObject;
		ball = go.GetComponent<Ball>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Physics.Raycast(tr.position, go.rigidbody.velocity, out hit, 100, layerMask)) {
			rayX = hit.point.x;
		}

		lastPos = transform.position;

		// A coloured field hit snaps the ball onto the hit point unless a trigger fired within 0.5
		// s, then blocks rechecks for 1.3 s.
		if(tr.position.z > 58.99449f && !fieldFounded && Physics.Raycast(transform.position, -gameObject.rigidbody.velocity, out hit, 10, fieldLayerMask))
		{
			fieldFounded = true;
			Invoke("FiledFounded", 1.3f);
			fieldFoundTag = hit.transform.gameObject.tag;

			if (fieldFoundTag == "GoldField" || fieldFoundTag == "BlueField" || fieldFoundTag == "WhiteField" || fieldFoundTag == "RedField" ) {
				if (Time.time - Ball.collTime > 0.5f) {
					tr.position = hit.point;
				}
			}
		}
	}

	void FiledFounded()
	{
		fieldFounded = false;
	}
}
