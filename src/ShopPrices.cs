/*
 * Exposes itself as a static instance and, once the shop manager is ready, copies its price
 * strings into the TextMesh slots by index.
 */
using UnityEngine;

public class ShopPrices : MonoBehaviour {
	
	public static ShopPrices instantiate;
	public TextMesh[] prices = new TextMesh[4];
	
	// Use this for initialization
	void Start ()
	{
		instantiate = this;
	}
	
	public void ShowPrices()
	{
		if(ShopManager.SM.ready == true)
		{
			for(int i=0;i<prices.Length;i++)
			{
				prices[i].text = ShopManager.SM.prices[i];
			}
		}
	}
}
