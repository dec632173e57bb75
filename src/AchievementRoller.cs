/*
 * Scrolls the achievement list by touch drag. OnTouchDrag turns mouse movement into a per-frame
 * delta, and Update moves the list by that delta while the controller holds more than one card.
 */
using UnityEngine;

public class AchievementRoller : MonoBehaviour 
{
	public AchievementsController control;
	private Vector2 position;
	private Vector2 delta;
	private bool touchedDown;
	
	private void Update ()
	{
		if (delta.y != 0 && control.ListCount > 1)
		{
			transform.Translate(0, delta.y, 0);
			// The y range is -20 up to 20 for each card beyond two; with 5 cards that is -20 to
			// 60.
			transform.localPosition = new Vector3(0, Mathf.Clamp(transform.localPosition.y, -20, 20 * (control.ListCount - 2)), 0);
		}
	}

	private void OnTouchDown()
	{
		touchedDown = true;
	}
	private void OnTouchDrag()
	{
		if (touchedDown)
		{
			position = Input.mousePosition; 
			touchedDown = false;
		}
		delta = ((Vector2)Input.mousePosition - position) / 10;
		position = Input.mousePosition;
	}

	private void OnTouchUp()
	{
		touchedDown = false;
		delta = Vector2.zero;
	}
}
