/*
 * Central show/hide point for the menu windows. HideAllWindows closes the listed windows, and
 * CancelAction closes only the topmost open one, passing the cancel to the main menu control when
 * none is open. Start calls unlockWindow.Init, which registers the instance UnlockWindow.OpenFor
 * relies on.
 */
using UnityEngine;

public class WindowManager : MonoBehaviour
{
	public MMControl control;
	public GameObject options;
	public GameObject tutorialPrompt;
	public GameObject quitPrompt;
	public CreditsController credits;
	public UnlockWindow unlockWindow;
	public AchievementsController achievements;
	public Appirater appirater;
	public GameObject greeLoginPrompt;
	
	void Start() {
		unlockWindow.Init();
	}
	
	/// <summary>
	/// The tutorial and quit prompts are not hidden here; CancelAction or their own hide methods
	/// close them.
	/// </summary>
	public void HideAllWindows()
	{
		HideOptions();
		HideLeaderboard();
		HideCredits();
		HideShop();
		HideUnlock();
		HideGreePrompt();
		HideAchievements();
		HideAppirater();
	}
	
	public void ShowOptions()
	{
		options.SetActive(true);
	}
	
	void HideOptions()
	{
		options.SetActive(false);
	}
	
	public void ShowCredits()
	{
		credits.Toggle(true);
	}
	
	void HideCredits()
	{
		credits.Toggle(false);
	}
	
	public void ShowShop()
	{
	}
	
	void HideShop()
	{
	}
	
	public void ShowLeaderboard()
	{
	}
	
	public void HideLeaderboard()
	{
	}
	
	public void ShowGreePrompt()
	{
	}
	
	public void HideGreePrompt()
	{
	}
	
	void ShowTutorialPrompt()
	{
		tutorialPrompt.SetActive(true);
	}
	
	public void HideTutorialPrompt()
	{
		tutorialPrompt.SetActive(false);
	}
	
	public void ShowQuitPrompt()
	{
		quitPrompt.SetActive(true);
	}
	
	void HideQuitPrompt()
	{
		quitPrompt.SetActive(false);
	}

	void HideUnlock()
	{
		unlockWindow.Hide();
	}
	
	void ShowAchievements()
	{
		achievements.ShowAchievements();
	}
	
	void HideAchievements()
	{
		achievements.HideAchievements();
	}

	void OpenGreeDashboard()
	{
	}
	
	void ShowAppirater()
	{
		appirater.Show();
	}
	
	void HideAppirater()
	{
		appirater.Hide();
	}
	
	public void CancelAction()
	{	
		// The priority order is quit prompt, options, tutorial, credits, achievements, appirater,
		// then the unlock window. Each cancel closes just the first open one, so repeated cancels
		// peel the windows off one at a time.
		if(quitPrompt.activeSelf)
		{
			HideQuitPrompt();
		}
		else if(options.activeSelf)
		{	
			HideOptions();
		}
		else if(tutorialPrompt.activeSelf)
		{	
			HideTutorialPrompt();
		}
		else if(credits.gameObject.activeSelf)
		{
			HideCredits();	
		}
		else if(achievements.gameObject.activeSelf)
		{
			HideAchievements();
		}
		else if(appirater.gameObject.activeSelf)
		{
			HideAppirater();
		}
		else if(unlockWindow.gameObject.activeSelf)
		{
			HideUnlock();
		}
		else
		{
			control.CancelAction();
		}
	}
	
	void Feedback() 
	{
		Application.OpenURL("mailto:contact@studio.example");
	}
}
