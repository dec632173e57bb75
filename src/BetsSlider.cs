/*
 * Turns a horizontal drag into a bet amount between zero and Global.Currency, and moves the knob
 * to match.
 */
using UnityEngine;

public class BetsSlider : MonoBehaviour 
{
	public TextMesh currentValue;
	public int cv;
	public float zeroPercent;
	
	private void Awake()
	{
		zeroPercent = transform.position.x;
	}
	
	private void OnTouchDrag()
	{
		// The fraction is the world x offset from the start x, divided by 100 and clamped to 0..1.
		// For example, 25 units right with 400 currency gives 0.25 and a bet of 100.
		float fraction = Mathf.Clamp((Camera.main.ScreenToWorldPoint(Input.mousePosition).x - zeroPercent) / 100, 0, 1);
		cv =  Mathf.RoundToInt(fraction * Global.Currency);
		currentValue.text = cv.ToString();
		transform.localPosition = new Vector3 (fraction * 0.8f - 0.4f, transform.localPosition.y, transform.localPosition.z);
	}
}
