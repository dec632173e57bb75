using UnityEngine;

public class ScalePane : MonoBehaviour
{
	Transform tr;
	float dif;	// absolute
	
	// Use this for initialization
	void Start ()
	{
		tr = transform;	
	}
	
	// Update is called once per frame
	void Update ()
	{
		dif = tr.position.x;
		if (dif < 0) dif = -dif;
		dif = dif*150;
		tr.localScale = new Vector3(500 - dif, 500 - dif, 500 - dif);
    }

}
