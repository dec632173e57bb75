using UnityEngine;
using System.Collections;

public class CoroutineTest : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		StartCoroutine("Rawr");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void FixedUpdate()
	{
		
	}
	
	IEnumerator Rawr()
	{
		while (true)
		{
			yield return new WaitForFixedUpdate();
		}
	}
}
