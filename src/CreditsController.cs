/*
 * Shows or hides the credits. Showing first resets the roller so it starts from the top and
 * restarts its auto-scroll timer.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour 
{
	public CreditsRoller roller;
	
	public void Toggle(bool enabled)
	{
		if(enabled)
		{
			roller.Reset();
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
