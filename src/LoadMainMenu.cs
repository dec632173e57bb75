/*
 * On a click it starts one coroutine, guarded by block. Unless the NoAds preference is set, the
 * coroutine retries an interstitial ad every 0.25 s for up to about 6 s, then loads the MainMenu
 * scene.
 */
using MIVEFEN.MoPubLib;
using UnityEngine;
using System.Collections;

public class LoadMainMenu : MonoBehaviour
{
	private float startTime;
	private bool block = false;
	private void OnMouseDown()
	{
		if(!block){
			block = true;
			startTime = Time.time;
			StartCoroutine(LoadMainMenuGame());
		}
	}
	IEnumerator LoadMainMenuGame()
	{
		if(PlayerPrefs.GetInt("NoAds",0) == 0)
		{
			while (!AdManagerExample.TryShowInGameInterstitial())
			{
				// Gives up on the ad 6 s after the click and loads the menu anyway.
				if(Time.time - startTime > 6){
					break;
				}
				yield return new WaitForSeconds(0.25f);
			}
		}
        EndGameScreenController.screenActive = false;
		Application.LoadLevel ("MainMenu");
		block = false;
	}
}
