/*
 * Slides a small bet-status panel between a visible and a hidden local position. Acceptance and
 * results stay up for five seconds and a rejection for two, with Hide scheduled by Invoke. BetWon
 * and BetLost act only when Global.isBetAccepted is set, and move the smaller of the two bets into
 * or out of Global.Currency.
 */
using UnityEngine;

public class BetsPopup : MonoBehaviour 
{
	public TextMesh betValue;
	public TextMesh isAccepted;
	public GameObject betTitle;
	/// <summary>
	/// Both positions are local, which matches the "islocal" flag passed to every MoveTo.
	/// </summary>
	private Vector3 locPosition = new Vector3(-2, -0.8f, 2);
	private Vector3 hiddenLocPosition = new Vector3(-2, -2, 2);
	
	public void BetAccepted(int bet)
	{
		betValue.gameObject.SetActive(true);
		betTitle.SetActive(true);
		isAccepted.text = "Bet accepted";
		betValue.text = bet.ToString();
		iTween.MoveTo(gameObject, iTween.Hash("position", locPosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		Invoke("Hide", 5);
	}
	
	public void BetRejected()
	{
		isAccepted.text = "Bet rejected";
		betValue.gameObject.SetActive(false);
		betTitle.SetActive(false);
		iTween.MoveTo(gameObject, iTween.Hash("position", locPosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		Invoke("Hide", 2);
	}
	
	public void Hide()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", hiddenLocPosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
	}
	
	public void BetWon()
	{
		if (Global.isBetAccepted)
		{
			betValue.gameObject.SetActive(true);
			betTitle.SetActive(true);
			isAccepted.text = "You won!";
			// The stake is the lower of the two bets: if mine is 50 and the opponent's is 80, the
			// win pays 50. Equal bets take the else branch, which pays the same amount.
			if (Global.myBetValue < Global.opponentBetValue)
			{
				betValue.text = Global.myBetValue.ToString();
				Global.Currency += Global.myBetValue;
			}
			else
			{
				betValue.text = Global.opponentBetValue.ToString();
				Global.Currency += Global.opponentBetValue;
			}
			iTween.MoveTo(gameObject, iTween.Hash("position", locPosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
			Invoke("Hide", 5);
		}
	}

	public void BetLost()
	{
		if (Global.isBetAccepted)
		{
			betValue.gameObject.SetActive(true);
			betTitle.SetActive(true);
			isAccepted.text = "You lost!";
			// A loss takes the same stake as a win: if mine is 120 and the opponent's is 80, the
			// loss costs 80.
			if (Global.myBetValue < Global.opponentBetValue)
			{
				betValue.text = Global.myBetValue.ToString();
				Global.Currency -= Global.myBetValue;
			}
			else
			{
				betValue.text = Global.opponentBetValue.ToString();
				Global.Currency -= Global.opponentBetValue;
			}
			iTween.MoveTo(gameObject, iTween.Hash("position", locPosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
			Invoke("Hide", 5);
		}
	}
}
