/*
 * Lays out a horizontal carousel of panes and their descriptions from one value, actualPosition,
 * in pane units: 0 centres pane 0, and -k centres pane k. Dragging shifts that value with the
 * pointer. Releasing rounds it to a valid pane and eases toward it through SetAtNearest, and then
 * only the centred pane pulses and shines. The touch handlers forward to the mouse handlers, so
 * both inputs share this state.
 */
using UnityEngine;
using System.Collections;

public class PaneSwipeNew : MonoBehaviour 
{
	public float xPosVal = 0.9f;
	public float xSpeedVal= 2.45f;
	
	public Transform[] panes;
	public Transform[] descriptions;
	public GameObject shine;

	private float setAtNearestSpeed = 0.05f;
	private float setAtNearestPrecision = 0.05f;
	private float zCoordParam = 0.4f;
		
	private float actualPosition;
	private float startPosition;
	private float startDragPos;
	private float endDragPos;
	private float time;
	
	public float ActualPosition {
		get { return actualPosition; }
		set { actualPosition = value; }
	}
	
	void Awake()
	{
		Init();
	}
	
	public void Init()
	{
		actualPosition = 0.0f;
		float zCoord = 0.0f;
		float alphaVal = 0.0f;
		
		for(int i=0;i<panes.Length;i++)
		{
			// Pane i sits at x = xPosVal*(actualPosition+i) and is pushed back in z by its
			// distance from centre, capped at 0.3; with actualPosition 0, pane 1 gets x 0.9 and z
			// 0.4 clamped to 0.3.
			zCoord = Mathf.Clamp(Mathf.Abs(zCoordParam * (actualPosition + i)),0.0f,0.3f);
			panes[i].localPosition = new Vector3(xPosVal * (actualPosition + i),0.0f,zCoord);
			descriptions[i].localPosition = new Vector3(xPosVal * (actualPosition + i),descriptions[i].localPosition.y,descriptions[i].localPosition.z);
			// Alpha is 1 - |actualPosition+i|, so the centred description is opaque, a neighbour
			// at one pane away is fully transparent, and farther ones go below zero.
			alphaVal = 1.0f - Mathf.Abs(zCoordParam * (actualPosition + i)/0.4f);
			descriptions[i].GetComponent<TextMesh>().color = new Color(1.0f,1.0f,1.0f,alphaVal);
		}
		ShinePulseInit();
	}

	public void ShinePulseInit()
	{
		for(int i=0;i<panes.Length;i++)
		{
				// Only an exact zero vector counts as centred, which happens once SetAtNearest has
				// snapped actualPosition to an integer.
				if(panes[i].localPosition == Vector3.zero)
				{
					ToggleShineSize(false);
					panes[i].GetComponent<ItemPulse>().stop = false; 
					panes[i].GetComponent<ItemPulse>().StartPulsing();
					panes[i].GetComponent<ItemShine>().stop = false; 
					panes[i].GetComponent<ItemShine>().StartShining();
				}
				else // stop pulsing and shining
				{
					panes[i].GetComponent<ItemPulse>().stop = true;
					panes[i].GetComponent<ItemShine>().stop = true;
				}
		}
	}

	private void ToggleShineSize(bool shrink)
	{
		float tweenTime = 0.25f;
		if(shrink)
		{
			iTween.ScaleTo(shine,iTween.Hash("scale",Vector3.zero,"time",tweenTime));
		}
		else
		{
			iTween.ScaleTo(shine,iTween.Hash("scale",new Vector3(1.4f,1.4f,1.4f),"time",tweenTime));
		}
	}

	void OnMouseDown()
	{
		StopCoroutine("SetAtNearest");
		
		time = Time.time;
		// The pointer's viewport x (0 to 1) is scaled by the pane count and negated, so the drag
		// handler can add the next reading to get the movement in those units.
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * panes.Length;
        startDragPos = startPosition;
		
		for(int i=0;i<panes.Length;i++)
		{
			panes[i].GetComponent<ItemPulse>().StopPulsing();
			panes[i].GetComponent<ItemPulse>().stop = true;
			panes[i].GetComponent<ItemShine>().StopShining();
			panes[i].GetComponent<ItemShine>().stop = true;
		}
		
		ToggleShineSize(true);
	}
	
	void OnMouseDrag()
	{
		float zCoord = 0.0f;
		// With 4 panes, moving from viewport x 0.5 to 0.6 gives (-2.0 + 2.4) / 2.45 ≈ 0.16 added
		// to actualPosition.
		actualPosition += (startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).x * panes.Length) / xSpeedVal;
		
		// While dragging, the range is up to xPosVal and down to -panes.Length; OnMouseUp then
		// clamps the target to 0 through -(panes.Length-1).
		if(actualPosition > xPosVal)
		{
			actualPosition = xPosVal;
		}
		else if(actualPosition < -panes.Length)
		{
			actualPosition = -panes.Length;
		}
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * panes.Length;
		float alphaVal = 0.0f;
		// Change items position 
		
		for(int i=0;i<panes.Length;i++)
		{
			zCoord = Mathf.Clamp(Mathf.Abs(zCoordParam * (actualPosition + i)),0.0f,0.3f);
			panes[i].localPosition = new Vector3(xPosVal * (actualPosition + i),0.0f,zCoord);
			alphaVal = 1.0f - Mathf.Abs(zCoordParam * (actualPosition + i)/0.4f);
			descriptions[i].GetComponent<TextMesh>().color = new Color(1.0f,1.0f,1.0f,alphaVal);
			descriptions[i].localPosition = new Vector3(xPosVal * (actualPosition + i),descriptions[i].localPosition.y,descriptions[i].localPosition.z);
		}
	}
	
	void OnMouseUp()
	{		
		int actualFPosition = Mathf.RoundToInt(actualPosition);
        endDragPos = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * panes.Length;
		
		if(actualFPosition > 0)
		{
			actualFPosition = 0;	
		}
		if(actualFPosition < -(panes.Length-1))
		{
			actualFPosition = -(panes.Length-1);	
		}
		
		// It is started by name so that OnMouseDown can stop it with
		// StopCoroutine("SetAtNearest").
		StartCoroutine("SetAtNearest", actualFPosition);
	}
	
	public IEnumerator SetAtNearest(int setPosition)
	{
		float newZcoord = 0.0f;
		
		// Each pass moves 0.05 toward the target and starts a fresh SetAtNearest, re-laying the
		// carousel every step. Within 0.05 of the target it snaps exactly, so ShinePulseInit can
		// find the centred pane.
		if(actualPosition - setPosition > setAtNearestPrecision)
		{
			actualPosition = actualPosition - setAtNearestSpeed;
			yield return new WaitForSeconds(0.00001f);
			StartCoroutine("SetAtNearest", setPosition);
		}
		else if(actualPosition - setPosition < -setAtNearestPrecision)
		{
			actualPosition = actualPosition + setAtNearestSpeed;
			yield return new WaitForSeconds(0.00001f);
			StartCoroutine("SetAtNearest", setPosition);
		}
		else
		{
			actualPosition = setPosition;
		}
		
		for(int i=0;i<panes.Length;i++)
		{
			newZcoord = Mathf.Clamp(Mathf.Abs(zCoordParam * (actualPosition + i)),0.0f,0.3f);
			panes[i].localPosition = new Vector3(xPosVal * (actualPosition + i),0.0f,newZcoord);
			descriptions[i].localPosition = new Vector3(xPosVal * (actualPosition + i),descriptions[i].localPosition.y,descriptions[i].localPosition.z);
			float alphaVal = 1.0f - Mathf.Abs(zCoordParam * (actualPosition + i)/0.4f);
			descriptions[i].GetComponent<TextMesh>().color = new Color(1.0f,1.0f,1.0f,alphaVal);
		}
		ShinePulseInit();
	}
	
	// Touches
	
	public void OnTouchDown()
	{
		OnMouseDown();
	}
	
	public void OnTouchDrag()
	{
		OnMouseDrag();
	}
	
	public void OnTouchUp()
	{
		OnMouseUp();
	}
}
