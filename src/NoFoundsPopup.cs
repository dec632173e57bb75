/*
 * Controls the insufficient-funds popup and the exit popup through a static instance set in Start.
 * ShowExitPopup freezes play by disabling the swipe, camera and touch objects and setting time
 * scale to 0. It remembers those objects so that HideExitPopup can restore them. Exit returns to
 * the main menu through a coroutine that first shows the rating prompt, then an ad, and then
 * clears round state.
 */
using UnityEngine;
using System.Collections;
using MIVEFEN.MoPubLib;
using System.Collections.Generic;
using MIVEFEN.Rater.Example;



public class NoFoundsPopup : MonoBehaviour
{
    public static NoFoundsPopup instantiate;

    public GameObject noFoundsPopup;
    public GameObject exitPopup;

    private GameObject swipeController;
    private GameObject mainCamera;
    private GameObject touchControl;
    private float startTime;

    private bool block = false;

    void Start()
    {
        instantiate = this;
    }

    public void ShowNoFoundsPopup()
    {
        noFoundsPopup.SetActive(true);
    }

    public void HideNoFoundsPopup()
    {
        noFoundsPopup.SetActive(false);
    }

    public void Exit()
    {
        // WaitForSeconds runs on scaled time, so the coroutine's waits would never end while the
        // exit popup holds time scale at 0.
        Time.timeScale = 1;
        // block stops a second tap from starting another exit while one is running; it is cleared
        // just before the scene loads.
        if (!block)
        {
            block = true;
            StartCoroutine(ExitIE());
        }

    }

    public IEnumerator ExitIE()
    {
        GameObject.Find("RaterMIVEFEN").GetComponent<RaterExample>().ShowRater();
        // Waits, polling every 0.25 s, until the ButtonPause rater flag clears.
        while (GameObject.Find("ButtonPause").GetComponent<ButtonPause>().rater)
        {
            yield return new WaitForSeconds(0.25f);
        }

        startTime = Time.time;

        // Unless the "NoAds" preference is set, retries the interstitial every 0.25 s and gives up
        // after about 6 s.
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
        {

            while (!AdManagerBase<AdManagerExample>.TryShowInGameInterstitial())
            {
                if (Time.time - startTime > 6)
                {
                    break;
                }
                yield return new WaitForSeconds(0.25f);
            }
        }


        PointFieldsController.kicks = 0;
        PointFieldsController.goals = 0;
        PointFieldsController.yards = 0;
        Boosts.TurnOffBoosts();
        if (!EndGameScreenController.screenActive)
        {
            try
            {
                AdController.ac.OnDeadAdd();
            }
            catch
            {
            }
        }
        Time.timeScale = 1;

        block = false;
        EndGameScreenController.screenActive = false;
        Application.LoadLevel("MainMenu");

        yield return null;

    }

    public void ShowExitPopup()
    {
        swipeController = GameObject.FindGameObjectWithTag("SwipeControl");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        touchControl = GameObject.Find("_TouchControl");

        if (swipeController != null)
        {
            swipeController.SetActive(false);
        }

        if (mainCamera != null)
        {
            mainCamera.SetActive(false);
        }

        if (touchControl != null)
        {
            touchControl.SetActive(false);
        }

        Time.timeScale = 0;
        exitPopup.SetActive(true);
    }

    public void HideExitPopup()
    {
        // Does nothing while the rating prompt is up, so the popup can't close underneath it.
        if (!GameObject.Find("ButtonPause").GetComponent<ButtonPause>().rater)
        {
            if (swipeController != null)
            {
                swipeController.SetActive(true);
            }

            if (mainCamera != null)
            {
                mainCamera.SetActive(true);
            }

            if (touchControl != null)
            {
                touchControl.SetActive(true);
            }

            Time.timeScale = 1;

            // Invoke also runs on scaled time, which is 1 again here, so pausing is re-enabled
            // half a second after closing.
            Invoke("CanPause", 0.5f);

            exitPopup.SetActive(false);
        }
    }


    public void CanPause()
    {
        ButtonPause.instantiate.canPause = true;
    }
}
