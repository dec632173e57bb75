/*
 * Scrolls the statistics panel vertically with drag momentum, clamping it between a fixed lower
 * and upper position set by startY and startY + 4.578.
 */
using UnityEngine;

public class StatsSwipe : MonoBehaviour {
	
	public GameObject stats;
	
	public float ySpeed;
	
	private float lastMouseY;
	private float ySpeedSleepTreshold = 0.001f;
	public Vector3 currentPos;
	
	private float normalizeVert = 1.0f;
	
	private float startY = -0.18f;
	
	private bool isHeld = false;
	private bool isAutoScrolling = false;
	
	private float endY;
	
	
	void Awake()
	{
		Init();
	}
	
	/// <summary>
	/// Converts pixels to a fraction of screen height: on an 800-pixel screen, a 100-pixel drag
	/// adds 0.125 to the speed.
	/// </summary>
	void Init () 
	{
		if(Screen.height != 0)
		{
			normalizeVert = 1.0f/Screen.height;
		}else{
			normalizeVert = 1.0f/400.0f;
		}
		
		currentPos = stats.transform.localPosition;
	}

	void OnMouseDown()
	{
		lastMouseY = Input.mousePosition.y;	
		isAutoScrolling = false;
		isHeld = true;
	}
	
	void OnMouseDrag()
	{
		ySpeed +=(Input.mousePosition.y - lastMouseY)*normalizeVert;
		lastMouseY = Input.mousePosition.y;	
	}
	
	void OnMouseUp()
	{
		isHeld = false;
	}
	
	/// <summary>
	/// Scrolls upward at a steady 0.1 units per frame with no friction, until the upper limit stops
	/// it or a new touch cancels it.
	/// </summary>
	void AutoScroll()
	{
		isAutoScrolling = true;
		ySpeed = 0.1f;
		enabled = true;
	}
	
	void Update () 
	{		
		endY = startY + 4.578f;
		
		currentPos.y += ySpeed;
		
		if(currentPos.y >= endY)
		{
			currentPos.y = endY;
			ySpeed = 0;
		}else if(!isAutoScrolling)
		{
			
			// Friction is stronger while held (×0.75 per frame) than after release (×0.9), so a
			// flick keeps gliding.
			ySpeed *= (isHeld)?(0.75f):(0.9f);
			
			if(Mathf.Abs(ySpeed) < ySpeedSleepTreshold)
			{
				ySpeed = 0;
			}
		}
		
		if(currentPos.y < startY)
		{
			currentPos.y = startY;
			ySpeed = 0;
		}
		
		stats.transform.localPosition = currentPos;
	}
}
