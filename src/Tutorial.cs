using UnityEngine;

public class Tutorial : MonoBehaviour {


	public GameObject SwipeLine;
	public Transform SwipeLineTr;
	// Use this for initialization
	void Start () {
	}

	void StartTutor()
	{

	}
}
