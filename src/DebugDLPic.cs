using UnityEngine;

public class DebugDLPic : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
}
