/*
 * Shows or hides a rating prompt. RateGame opens the app's store page using Global.BundleID and
 * then hides the prompt.
 */
using UnityEngine;

public class Appirater : MonoBehaviour 
{
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void RateGame()
	{
        Application.OpenURL("market://details?id=" + Global.BundleID);
		Hide();
	}
}
