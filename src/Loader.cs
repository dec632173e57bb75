/*
 * Persistent loading-screen controller. On Awake it registers itself as the static instantiate,
 * starts the ad manager and keeps the screen awake. On Start it counts a session and begins
 * loading the main menu. Load waits until privacy is set, then loads MainMenu asynchronously while
 * animating dots. Players without the NoAds flag also wait for an interstitial, capped near six
 * seconds. At the end it flags AdController and the static loaded as ready and hides the overlay.
 * LoadGame repeats the animated load for the game scene.
 */
using MIVEFEN.MoPubLib;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loader : MonoBehaviour
{
	public static Loader instantiate = null;
	AsyncOperation async;
	public GameObject loadingText;
	public TextMesh text;
	public GameObject loadingScreen;
	public static bool loaded = false;
	float startTime;
	public bool privacy = false;

	private void Awake()
	{
		instantiate = this;
    MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.Instance.Init();
		DontDestroyOnLoad(transform.gameObject);
		Screen.sleepTimeout	= SleepTimeout.NeverSleep;
	}

	public void showLoader()
	{
		loadingScreen.SetActive(true);
		loadingText.SetActive(true);
	}

	public void hideLoader()
	{
		loadingScreen.SetActive(false);
		loadingText.SetActive(false);
	}

	void Start()
	{
		MIVEFEN.Rater.Example.SessionInfo.Session++;
		StartCoroutine(Load ());
	}

	void OnDestroy()
	{
	}

	IEnumerator Load()
	{
		// Some other code must set privacy to true, or loading never starts. The flag is polled
		// every 0.25 s.
		while (!privacy) 
		{
			yield return new WaitForSeconds (0.25f);
		}
		
    // WaitForSeconds runs on scaled time, so a time scale left at 0 by an earlier scene would
    // stall every wait below.
    Time.timeScale			= 1;
        async = Application.LoadLevelAsync("MainMenu");
        if (PlayerPrefs.GetInt("NoAds", 0) == 1)
        {
            while(!async.isDone)
            {
                text.text = "LOADING";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING.";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING..";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING...";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING....";
                yield return new WaitForSeconds(0.25f);
            }
        }
        else
        {
            startTime = Time.time;

            // Loops until the scene is loaded and an interstitial was shown. Because ||
            // short-circuits, TryShowInGameInterstitial is only tried once isDone is true. Each
            // pass takes 1.25 s, so the 6 s check is seen at 0, 1.25, … 6.25 s, and the loop
            // breaks there at the latest.
            while (!async.isDone || !MIVEFEN.MoPubLib.AdManagerBase<AdManagerExample>.TryShowInGameInterstitial())
            {
                if (Time.time - startTime > 6.0f)
                    break;

				
                text.text = "LOADING";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING.";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING..";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING...";
                yield return new WaitForSeconds(0.25f);
                text.text = "LOADING....";
                yield return new WaitForSeconds(0.25f);
            }
        }

		// AdController.ac must already be set by an AdController in the scene when this runs. Its
		// ShowAdd and OnReloaded read the flags set here.
		yield return new WaitForSeconds(2.0f);
		AdController.ac.gameLoaded = true;
		loaded = true;
		loadingScreen.SetActive(false);
		loadingText.SetActive(false);
		yield return null;
	}

	public void LoadGame()
	{
		StartCoroutine(LoadGameCor());
	}

	/// <summary>
	/// Shows the overlay before starting the load so it covers the scene switch. Each loop has four
	/// 0.25 s dot steps, one fewer than in Load.
	/// </summary>
	IEnumerator LoadGameCor()
	{
		loadingScreen.SetActive(true);
		loadingText.SetActive(true);
		async = Application.LoadLevelAsync("GameScene");
		while(!async.isDone)
		{
			text.text = "LOADING";
			yield return new WaitForSeconds(0.25f);
			text.text = "LOADING.";
			yield return new WaitForSeconds(0.25f);
			text.text = "LOADING..";
			yield return new WaitForSeconds(0.25f);
			text.text = "LOADING...";
			yield return new WaitForSeconds(0.25f);
		}
		loadingScreen.SetActive(false);
		loadingText.SetActive(false);
	}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.5f);
		instantiate.loadingScreen.SetActive(false);
		instantiate.loadingText.SetActive(false);
	}
	
	void OnDisable()
	{
	}

	/// <summary>
	/// Hides the overlay after a 0.5 s delay, through Wait.
	/// </summary>
	void Hide()
	{
		StartCoroutine(Wait());
	}
}
