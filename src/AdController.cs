/*
 * Keeps one persistent ad-state object, reachable through the static ac, that reads the stored
 * no-ads choice and counts deaths so a reload can decide whether to hide the loading overlay owned
 * by Loader. Loader sets gameLoaded when its first load ends, and ShowAdd polls that flag.
 */
using UnityEngine;
using System.Collections;

public class AdController : MonoBehaviour {

	public bool noAds;
	public bool gameLoaded = true;
	bool start = true;
	public int dead = 1;
	public bool canAddsShow = true;
	public static AdController ac;
	
	string adKey = "ShowAds";

	
	// Use this for initialization
	void Start()
	{
		ac = this;
		DontDestroyOnLoad(gameObject);

		if(PlayerPrefs.GetInt("NoAds",0) == 0)
			noAds = false;
		else
			noAds = true;
	}

	
	void OnDestroy()
	{
	}

	IEnumerator ShowAdd()
	{
		while(!gameLoaded)
			yield return null;

		if(canAddsShow)
		{
		}
		yield return null;
	}

	IEnumerator RequestVideo()
	{
		yield return new WaitForSeconds(7.5f);
		yield return null;
	}
	
    void InterstitialReceiveEvent()
    {
        // The start flag lets only the first received interstitial start ShowAdd; later callbacks
        // do nothing here.
        if( start )
        {
            start = false;
            if(!noAds)
                StartCoroutine(ShowAdd());
        }
    }

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.5f);
		Loader.instantiate.loadingScreen.SetActive(false);
		Loader.instantiate.loadingText.SetActive(false);
	}
	
    void InterstitialReceiveFailed()
    {
        if( start )
        {
            start = false;
        }
        StartCoroutine(Wait());
    }

	public void OnDeadAdd()
	{
		dead++;
	}
	
	public void OnReloaded()
	{
		// Example: dead starts at 1, and one OnDeadAdd makes it 2. With ads on, this call resets
		// it to 0, and the next call, once Loader.loaded is true, hides the overlay.
		if(dead >=2 && !noAds)
		{
            dead = 0;
		}
		else if(dead == 0 && Loader.loaded)
		{
			Loader.instantiate.loadingScreen.SetActive(false);
			Loader.instantiate.loadingText.SetActive(false);
		}
	}
	
    void interstitialDidDismiss()
    {
    }
}
