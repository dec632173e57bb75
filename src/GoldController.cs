/*
 * Keeps the gold count in a static field, mirrored to PlayerPrefs and a TextMesh. When
 * CheckInternet reports a connection, it brings the Unibiller "gold" balance to the same value by
 * debiting or crediting the difference. GoldBuy works the other way and takes the store balance as
 * the new count.
 */
using UnityEngine;

public class GoldController : MonoBehaviour
{
	public static GoldController gc;
	public TextMesh goldStatus;
	public static int goldCnt;
	
	private void Awake ()
	{
		gc = this;
		int gold = PlayerPrefs.GetInt("GoldAmount");
		// A negative saved value is raised to zero.
		if(gold < 0)
		{
			gold = 0;
		}
		goldCnt = gold;
		goldStatus.text = gold.ToString();
		// Adding zero still runs the sync, so the store balance is matched to the local count on
		// load.
		gc.GoldUpdate(0);
	}
	
	public void GoldUpdate(int addVal)
	{
		goldCnt+=addVal;
		PlayerPrefs.SetInt("GoldAmount", goldCnt);
		goldStatus.text = goldCnt.ToString();
		if(CheckInternet.Check())
		{
			if(System.Convert.ToInt32(Unibiller.GetCurrencyBalance("gold")) >= goldCnt)
			{
				// For example, a store balance of 120 against a local 100 debits 20.
				int diff = System.Convert.ToInt32(Unibiller.GetCurrencyBalance("gold")) - goldCnt;
				if(diff != 0)
				{
					Unibiller.DebitBalance("gold",(decimal)diff);
				}
			}
			else
			{
				int diff = goldCnt - System.Convert.ToInt32(Unibiller.GetCurrencyBalance("gold"));
				Unibiller.CreditBalance("gold",(decimal)diff);
			}
		}
	}
	
	public void GoldBuy()
	{
		goldCnt = System.Convert.ToInt32(Unibiller.GetCurrencyBalance("gold"));
		PlayerPrefs.SetInt("GoldAmount", goldCnt);
		goldStatus.text = goldCnt.ToString();
	}
}
