/*
 * Shows one achievement card as a timed pop-up, and the static AchievementsController.isUnlocking
 * flag keeps cards from showing at once. StartInScene either starts ShowNotification right away or
 * polls once a second through WaitInQueue until the flag clears. ShowNotification takes the flag,
 * then places and scales the card on one layout for the "Menu" scene and another for all other
 * scenes. After eight seconds it shrinks the card, clears the flag and destroys it. Close stops
 * that coroutine early, and CleanUp clears the flag.
 */
using UnityEngine;
using System.Collections;

public class AchievementPrefab : MonoBehaviour 
{
	public TextMesh achievementName;
	public TextMesh description;
	public MeshRenderer icon;
	public MeshRenderer background;
	public bool isUnlocked;
	public GameObject closeButton;

	public void StartInScene()
	{
		if (!AchievementsController.isUnlocking)
		{
			StartCoroutine("ShowNotification");
		}
		else
		{
			WaitInQueue();
		}
	}
	
	private void WaitInQueue()
	{
		if (AchievementsController.isUnlocking)
		{
			// Invoke by name schedules this same method again, so a waiting card checks the shared
			// flag once per second until the showing card releases it.
			Invoke("WaitInQueue", 1.0f);
		}
		else
		{
			StartCoroutine("ShowNotification");
		}
	}

	private IEnumerator ShowNotification()
	{
		AchievementsController.isUnlocking = true;
		if (Application.loadedLevelName == "Menu")
		{
			transform.position = new Vector3(-24, 55, 360);
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(80, 25, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.layer = LayerMask.NameToLayer("Default");
			foreach (Transform tf in transform)
			{
				tf.gameObject.layer = LayerMask.NameToLayer("Default");
			}
		}
		else
		{
			transform.position = new Vector3(0, 0.5f, 4);
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(2, 0.5f, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.layer = LayerMask.NameToLayer("UI");
			foreach (Transform tf in transform)
			{
				tf.gameObject.layer = LayerMask.NameToLayer("UI");
			}
		}
		// This is how long the card stays on screen once it has grown in.
		yield return new WaitForSeconds(8);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// The flag is cleared before Destroy so that a queued card can start on its next
		// one-second poll.
		AchievementsController.isUnlocking = false;
		Destroy(gameObject);
	}

	private void Close()
	{
		StopCoroutine("ShowNotification");
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// The 0.6 s delay outlasts the 0.5 s shrink, so the card has finished shrinking before
		// CleanUp destroys it.
		Invoke("CleanUp", 0.6f);
	}

	private void CleanUp()
	{
		AchievementsController.isUnlocking = false;
		Destroy(gameObject);
	}
}
