using UnityEngine;
using System.Collections;

/// <summary>
/// A horizontally scrolling mode menu: while the pointer is held, the panes follow it.
/// CheckDifference, started on press, samples the panes' x until release to tell a tap from a
/// swipe. A tap on either side steps one pane, and a tap in the middle selects the current mode. A
/// swipe keeps some momentum, then snaps to one of four stops 0.8 apart, from 0 to -2.4. Input
/// needs canTouch, the global menu flag and a nonzero PlayerPrefs value.
/// </summary>
public class SwipeNewMenu : MonoBehaviour {
	public Transform panes;
	private Vector3 touchVec;
	private bool move;
	public float autoSwipeSpeed = 1.0f;
	private float differenceX;
	private float touchX;
	private bool checkDif;
	private int activePane;
	public MMControlNFL mmControlNFL;
	private float timeDif;
	/// <summary>
	/// This is false while MoveTo runs, which blocks presses, releases and tap-stepping until the
	/// panes reach their stop.
	/// </summary>
	private bool canTouch = true;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(move)
		{
			touchVec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			touchVec.z = panes.position.z;
			// differenceX, taken on press, keeps the grab offset so the panes don't jump to put
			// their origin under the pointer.
			touchVec.x = touchVec.x - differenceX;
			touchVec.y = panes.position.y;
			panes.position = touchVec;
		}
	}
	
	void OnMouseDown()
	{
		if(canTouch && GlobalController.instantiate.menuEnabled && PlayerPrefs.GetInt("smigielko") != 0)
		{
			move = true;
			checkDif = true;
			StopCoroutine("CheckDifference");
			StopCoroutine("MoveRight");
			StopCoroutine("MoveLeft");
			touchVec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			touchX = touchVec.x;
			differenceX = touchVec.x - panes.position.x;
			StartCoroutine("CheckDifference");
			timeDif = Time.time;
		}
	}
	
	void OnMouseUp()
	{
		if(canTouch && GlobalController.instantiate.menuEnabled && PlayerPrefs.GetInt("smigielko") != 0)
		{
			move = false;
			checkDif = false;
			if(panes.position.x > 0.0f)
			{
				StartCoroutine("MoveRight");
			}
			else if(panes.position.x < -2.4f)
			{
				StartCoroutine("MoveLeft");
			}
		}
	}
	/// <summary>
	/// Maps the pane index to a mode: pane 0 gives 3, 1 gives 0, 2 gives 2 and 3 gives 1; any other
	/// index selects nothing.
	/// </summary>
	private void ActivePane()
	{
		if(activePane == 0)
		{
			mmControlNFL.ModeSelected(3);
		}
		else if(activePane == 1)
		{
			mmControlNFL.ModeSelected(0);
		}
		else if(activePane == 2)
		{
			mmControlNFL.ModeSelected(2);
		}
		else if(activePane == 3)
		{
			mmControlNFL.ModeSelected(1);
		}
	}
	
	
	private IEnumerator MoveRight()
	{
		while(panes.position.x > 0.0f)
		{
			panes.position += -Vector3.right * autoSwipeSpeed * Time.deltaTime;
			yield return new WaitForSeconds(0.01f);
		}
		panes.position = new Vector3(0.0f,panes.position.y,panes.position.z);
		activePane = 0;
		yield return null;
	}
	
	private IEnumerator MoveLeft()
	{
		while(panes.position.x < -2.4f)
		{
			panes.position += Vector3.right * autoSwipeSpeed * Time.deltaTime;
			yield return new WaitForSeconds(0.01f);
		}
		panes.position = new Vector3(-2.4f,panes.position.y,panes.position.z);
		activePane = 3;
		yield return null;
	}
	
	private IEnumerator MoveTo(float posX)
	{
		canTouch = false;
		// The gap must exceed 0.001 before stepping at half of autoSwipeSpeed; the final
		// assignment removes any overshoot.
		float dif = panes.position.x - posX;
		if(dif < 0.0f)
		{
			dif = -dif;
		}
		if(dif > 0.001f)
		{
			if(panes.position.x > posX)
			{
				while(panes.position.x > posX)
				{
					panes.position -= Vector3.right * autoSwipeSpeed * Time.deltaTime/2.0f;
					yield return new WaitForSeconds(0.01f);
				}
			}
			else if(panes.position.x < posX)
			{
				while(panes.position.x < posX)
				{
					panes.position += Vector3.right * autoSwipeSpeed * Time.deltaTime/2.0f;
					yield return new WaitForSeconds(0.01f);
				}	
			}
		}
		panes.position = new Vector3(posX,panes.position.y,panes.position.z);	
		canTouch = true;
	}
	
	private IEnumerator CheckDifference()
	{
		float pos1 = 0.0f,pos2 = 0.0f;
		float dif = 0.0f,swipeDistance = 0.0f;
		float moveLength = 0.0f;
		float startSwipeX = 0.0f;
		bool right;
		
		pos1 = panes.position.x;
		startSwipeX = pos1;
		
		while(checkDif)
		{
			pos2 = pos1;
			pos1 = panes.position.x;

			yield return new WaitForSeconds(0.001f);
		}
		
		// pos2 and pos1 are the last two samples before release, so dif is the latest per-sample
		// movement and sets the direction, while swipeDistance is the total travel since press.
		dif = pos2 - pos1;
		swipeDistance = startSwipeX - pos1;
		if(swipeDistance < 0.0f)
		{
			swipeDistance = -swipeDistance;
		}
		if(dif > 0.0f)
		{
			right = true;
		}
		else
		{
			right = false;
			dif = -dif;
		}
		
		timeDif = Time.time - timeDif;
		// A press under one second that moved the panes less than 0.02 counts as a tap. touchX is
		// the world x of the press, so taps beyond ±0.5 step a pane.
		if(timeDif < 1.0f && swipeDistance < 0.02f)
		{
			if(canTouch)
			{
				float moveTo;
				if(touchX > 0.5f)
				{
					if(activePane < 3)
					{
						// From activePane 1, a right-side tap targets -(2*80)/100 = -1.6 and sets
						// activePane to 2.
						moveTo = -((activePane+1)*80.0f)/100.0f;
						activePane += 1;
						StartCoroutine(MoveTo(moveTo));
					}
				}
				else if(touchX < -0.5f)
				{
					if(activePane > 0)
					{
						moveTo = -((activePane-1)*80.0f)/100.0f;
						activePane -= 1;
						StartCoroutine(MoveTo(moveTo));
					}
				}
				else // if middle button clicked
				{
					ActivePane();
				}
			}
		}
		else
		{
			StopCoroutine("MoveTo");
		
			if(pos1 < 0.0f && pos1 > -2.4f)
			{
				// For momentum, speed scales with dif*5 and dif decays by deltaTime each step.
				// Travel is capped at 0.5 units and stays within -2.6 to 0.2.
				while(dif > 0.001f && moveLength < 0.5f)
				{
					if(right && panes.position.x > -2.6f)
					{
						panes.position += -Vector3.right * autoSwipeSpeed * Time.deltaTime * dif * 5.0f;
						moveLength += autoSwipeSpeed * Time.deltaTime * dif * 5.0f;
					}
					else if(right == false && panes.position.x < 0.2)
					{
						panes.position += Vector3.right * autoSwipeSpeed * Time.deltaTime * dif * 5.0f;
						moveLength += autoSwipeSpeed * Time.deltaTime * dif * 5.0f;
					}
					else
					{
						dif = 0.0f;
					}
	
					dif -= Time.deltaTime;
					if(dif < 0.0f)
					{
						dif = 0.0f;
					}
					yield return new WaitForSeconds(0.01f);
				}
				
				if(panes.position.x > 0.0f)
				{
					StartCoroutine("MoveRight");
				}
				else if(panes.position.x < -2.4f)
				{
					StartCoroutine("MoveLeft");
				}
			}
			
			// Snaps by band: [-0.4,0) goes to 0, [-1.2,-0.4) to -0.8, [-2.0,-1.2) to -1.6, and
			// (-2.4,-2.0) to -2.4. Positions outside these bands are left to MoveRight or
			// MoveLeft.
			if(panes.position.x < 0.0f && panes.position.x >= -0.4f)
			{
				StartCoroutine(MoveTo(0.0f));
				activePane = 0;
			}
			else if(panes.position.x < -0.4f && panes.position.x >= -1.2f)
			{
				StartCoroutine(MoveTo(-0.8f));
				activePane = 1;
			}
			else if(panes.position.x < -1.2f && panes.position.x >= -2.0f)
			{
				StartCoroutine(MoveTo(-1.6f));
				activePane = 2;
			}
			else if(panes.position.x < -2.0f && panes.position.x > -2.4f)
			{
				StartCoroutine(MoveTo(-2.4f));
				activePane = 3;
			}
		}
		yield return null;
	}
}
