/*
 * Test scene whose on-screen buttons start SendState repeating every 0.017 to 0.033 seconds, or
 * stop it. Awake disables the first object's collider.
 */
using UnityEngine;

public class MPTestScene : MonoBehaviour
{
	public MPTestThing one;
	public MPTestThing two;
	
	bool sendOnGUI = true;
	
	void Awake()
	{
		one.collider.enabled = false;
	}
	
	void OnDestroy()
	{
		
	}
	
	void Update()
	{
		
	}
	
	void SendState()
	{
		
	}
	
	void OnGUI()
	{
		// While sendOnGUI is true, SendState also runs on each OnGUI call, which Unity can make
		// several times per frame.
		if (sendOnGUI)
			SendState();
		
		if (GUI.Button(new Rect(0, 0, 50, 50), "STOP"))
		{
			sendOnGUI = false;
			CancelInvoke("SendState");
		}
		
		if (GUI.Button(new Rect(50, 0, 50, 50), "Start"))
		{
			InvokeRepeating("SendState", 0f, .017f);
		}
		
		if (GUI.Button(new Rect(100, 0, 50, 50), "Start2"))
		{
			InvokeRepeating("SendState", 0f, .02f);
		}
		
		if (GUI.Button(new Rect(150, 0, 50, 50), "Start3"))
		{
			InvokeRepeating("SendState", 0f, .025f);
		}
		
		if (GUI.Button(new Rect(200, 0, 50, 50), "Start4"))
		{
			InvokeRepeating("SendState", 0f, .033f);
		}
	}
}
