using UnityEngine;

public class MenuDescriptionMove : MonoBehaviour {

	public Transform parent;
	private Transform tr;

	// Use this for initialization
	void Start () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
		tr.position = new Vector3( parent.position.x * 2, tr.position.y, tr.position.z );
	}
}
