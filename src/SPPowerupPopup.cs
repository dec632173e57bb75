/*
 * Offers one coin purchase, either an extra ball or 15 more seconds for 100 coins, and then either
 * resumes play or ends the match.
 */
using UnityEngine;

public class SPPowerupPopup : MonoBehaviour
{
	public GameControllerChallenge control;

	public GameObject balls;

	public GameObject time;

	private void PurchaseBalls()
	{
		if (Global.Currency >= 100)
		{
			control.AddBalls(1);
			Global.Currency -= 100;
			ReturnToGame();
		}
		else
		{
			// With too few coins the match ends and the popup is left at its current scale.
			control.FinishMatch();
		}
	}

	private void PurchaseTime()
	{
		if (Global.Currency >= 100)
		{
			control.AddTime(15);
			Global.Currency -= 100;
			ReturnToGame();
		}
		else
		{
			control.FinishMatch();
		}
	}

	private void ReturnToGame()
	{
		control.isReadyForSwipe = true;
		control.ui.menuBar.SetActive(true);
		// Shrinking to zero over 0.5 s hides the popup without deactivating it.
		iTween.ScaleTo(base.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}

	private void Close()
	{
		control.ui.menuBar.SetActive(true);
		control.FinishMatch();
		iTween.ScaleTo(base.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}

	public void ShowPurchaseType(int purchaseType)
	{
		switch (purchaseType)
		{
		case 0:
			time.gameObject.SetActive(false);
			balls.gameObject.SetActive(true);
			break;
		case 1:
			time.gameObject.SetActive(true);
			balls.gameObject.SetActive(false);
			break;
		// Any type other than 0 or 1 closes the popup and ends the match.
		default:
			Close();
			break;
		}
	}
}
