/*
 * Scrolls the credits between y 0 and endY. Update stays switched off until a touch or the delayed
 * AutoScroll turns it on. Each frame it adds ySpeed to the position and stops at either end.
 * Outside auto-scroll it damps the speed toward zero.
 */
using UnityEngine;

public class CreditsRoller : MonoBehaviour
{
	public float endY;
	private float ySpeed;
	private float ySpeedSleepTreshold = 0.1f;

    private Transform t;
    private Vector3 currentPos = Vector3.zero;

	private float lastMouseY;

	private float normalizeVert = 1f;
	
	private bool isHeld;
	private bool isAutoScrolling;

	private bool isInitialized = false;

	private void Awake()
	{
		Init();
	}

	private void Init()
	{
		if (!isInitialized)
		{
			enabled = false;
			// Drag pixels are scaled by 10 over the screen height, so a full-height drag adds 10
			// units of speed at any resolution.
			normalizeVert = 10f / Screen.height;
			t = transform;
			isInitialized = true;
		}
	}

	public void Reset()
	{
		if (!isInitialized)
		{ 
			Init();
		}
		ySpeed = 0f;
		currentPos = Vector3.zero;
		t.localPosition = currentPos;
		enabled = false;
		isHeld = false;
		this.Reinvoke("AutoScroll", 1f);
	}

    private void OnTouchDown()
	{
		enabled = true;
		isHeld = true;
		isAutoScrolling = false;
		// A touch cancels any pending auto-scroll, and clearing isAutoScrolling lets damping slow
		// the scroll.
		CancelInvoke("AutoScroll");
        lastMouseY = Input.mousePosition.y;
    }

    private void OnTouchDrag()
	{
        ySpeed += (Input.mousePosition.y - lastMouseY) * normalizeVert;
		lastMouseY = Input.mousePosition.y;
    }

    private void OnTouchUp()
	{
		isHeld = false;
    }

	private void AutoScroll()
	{
		isAutoScrolling = true;
		// Auto-scroll moves a steady 0.1 per frame with no damping until it reaches endY.
		ySpeed = 0.1f;
		enabled = true;
	}
    
    private void Update()
    {
        currentPos.y += ySpeed;

        //Stop at end:
		if (currentPos.y >= endY)
		{
			currentPos.y = endY;
			ySpeed = 0f;
		}
		//Stop at start
		else if (currentPos.y <= 0f)
		{
			currentPos.y = 0f;
			ySpeed = 0f;
		}
		else if(!isAutoScrolling)
		{
			// Damping is stronger while held (0.75 per frame) than after release (0.9). Below 0.1
			// the speed snaps to zero, so the position stops changing.
			ySpeed *= isHeld ? 0.75f : 0.9f;
			if (Mathf.Abs(ySpeed) < ySpeedSleepTreshold)
			{
				ySpeed = 0f;
			}
		}

        t.localPosition = currentPos;
    }
}
