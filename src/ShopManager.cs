/*
 * Persistent singleton that drives Unibill. Start subscribes to its events and initialises it,
 * onBillerReady caches the purchasable items and fills the price strings, and Buy starts a
 * purchase by item name. Any completed purchase or successful restore removes ads and grants coins
 * through GoldController, whichever item was bought.
 */
using System;
using Unibill;
using UnityEngine;


public class ShopManager : MonoBehaviour
{
	public static ShopManager SM;

	public string[] prices = new string[4];

	private PurchasableItem[] items;

	public bool ready;

	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		ShopManager.SM = this;
		Unibiller.onBillerReady += new Action<UnibillState>(this.onBillerReady);
		Unibiller.onTransactionsRestored += new Action<bool>(this.onTransactionsRestored);
		Unibiller.onPurchaseFailed += new Action<PurchaseFailedEvent>(this.onFailed);
		Unibiller.onPurchaseCompleteEvent += new Action<PurchaseEvent>(this.onPurchased);
		Unibiller.onPurchaseDeferred += new Action<PurchasableItem>(this.onDeferred);
		Unibiller.Initialise(null);
	}

	private void onBillerReady(UnibillState state)
	{
		UnityEngine.Debug.Log("onBillerReady:" + state);
		this.items = Unibiller.AllPurchasableItems;
		this.ready = true;
		this.LoadPrices();
	}

	public void LoadPrices()
	{
		for (int i = 0; i < this.prices.Length; i++)
		{
			// Slot i holds the local price of item i, in Unibill's item order.
			this.prices[i] = this.items[i].priceInLocalCurrency.ToString();
		}
	}

	private void onTransactionsRestored(bool success)
	{
		if (success)
		{
			AdController.ac.noAds = true;
			PlayerPrefs.SetInt("NoAds", 1);
			GoldController.gc.GoldBuy();
		}
	}

	private void onPurchased(PurchaseEvent e)
	{
		AdController.ac.noAds = true;
		PlayerPrefs.SetInt("NoAds", 1);
		GoldController.gc.GoldBuy();
	}

	private void onCancelled(PurchasableItem item)
	{
	}

	private void onDeferred(PurchasableItem item)
	{
	}

	private void onFailed(PurchaseFailedEvent item)
	{
	}

	public void Buy(string name)
	{
		// Buy does nothing until the biller is ready, and every item whose name matches starts a
		// purchase.
		if (this.ready)
		{
			for (int i = 0; i < this.items.Length; i++)
			{
				if (name == this.items[i].name)
				{
					Unibiller.initiatePurchase(this.items[i], string.Empty);
				}
			}
		}
	}
}
