/*
 * A panel that is dragged vertically with the pointer and can be flicked, with its y kept between
 * 1.02 and 6.45. Pressing records the grab offset and starts CheckDifference, which samples y
 * every 0.05 s until release and then applies a decaying drift. Anything past a bound is eased
 * back by MoveTop or MoveBot, which OnMouseUp also starts at once.
 */
using UnityEngine;
using System.Collections;

public class SwipeStats : MonoBehaviour 
{
	bool move,checkDif;
	Vector3 touchVec;
	Transform tr;
	float firstY,secondY,differenceY;
	
	public float autoSwipeSpeed = 1.0f;
	
	// Use this for initialization
	void Start ()
	{
		tr = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(move)
		{
			touchVec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			touchVec.z = tr.position.z;
			touchVec.x = tr.position.x;
			touchVec.y = touchVec.y - differenceY;
			tr.position = touchVec;
		}
	}
	
	private IEnumerator MoveTop()
	{
		while(tr.position.y < 1.02)
		{
			tr.position += Vector3.up * autoSwipeSpeed * Time.deltaTime;
			yield return new WaitForSeconds(0.01f);
		}
		tr.position = new Vector3(tr.position.x, 1.02f, tr.position.z);
		yield return null;
	}
	
	private IEnumerator MoveBot()
	{
		while(tr.position.y > 6.45f)
		{
			tr.position += -Vector3.up * autoSwipeSpeed * Time.deltaTime;
			yield return new WaitForSeconds(0.01f);
		}
		tr.position = new Vector3(tr.position.x, 6.45f, tr.position.z);
		yield return null;
	}
	
	private IEnumerator CheckDifference()
	{
		float pos1 = 0.0f,pos2 = 0.0f;
		float dif = 0.0f;
		bool up;
		
		pos1 = tr.position.y;
		
		while(checkDif)
		{
			pos2 = pos1;
			pos1 = tr.position.y;
			yield return new WaitForSeconds(0.05f);
		}
		
		// dif is the y change over the final sample; when y was falling, up is true and the drift
		// continues downward.
		dif = pos2 - pos1;
		if(dif > 0.0f)
		{
			up = true;
		}
		else
		{
			up = false;
			dif = -dif;
		}
		if(pos1 > 1.02f && pos1 < 6.45f)
		{
			// Drift speed is autoSwipeSpeed*dif, and dif shrinks by deltaTime each step, so dif
			// 0.3 stops after about 0.3 s. It stops early outside 0.02 to 7.15.
			while(dif > 0.001f)
			{
				if(up && tr.position.y > 0.02f)
				{
					tr.position += -Vector3.up * autoSwipeSpeed * Time.deltaTime * dif;
				}
				else if(up == false && tr.position.y < 7.15f)
				{
					tr.position += Vector3.up * autoSwipeSpeed * Time.deltaTime * dif;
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
			
			if(tr.position.y < 1.02)
			{
				StartCoroutine(MoveTop());
			}
			else if(tr.position.y > 6.45f)
			{
				StartCoroutine(MoveBot());
			}
		}
		
		yield return null;

	}
	
	void OnMouseDown()
	{
		move = true;
		checkDif = true;
		StopCoroutine("CheckDifference");
		StopCoroutine("MoveTop");
		StopCoroutine("MoveBot");
		touchVec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		differenceY = touchVec.y - tr.position.y;
		StartCoroutine("CheckDifference");
	}
	
	void OnMouseUp()
	{
		move = false;
		checkDif = false;
		if(tr.position.y < 1.02)
		{
			StartCoroutine("MoveTop");
		}
		else if(tr.position.y > 6.45f)
		{
			StartCoroutine("MoveBot");
		}
	}
}
