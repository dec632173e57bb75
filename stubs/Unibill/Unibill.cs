// Stand-in for the Unibill in-app billing plug-in, written from this project's calls to it. It sells a small
// fixed list of gold packs and answers unpaid: every purchase fails. Its virtual-currency ledger is real and
// kept in PlayerPrefs under keys of its own.
using System;
using System.Globalization;
using Unibill;
using UnityEngine;

public enum UnibillState
{
	SUCCESS
}

public class PurchasableItem
{
	public string name { get; private set; }

	public decimal priceInLocalCurrency { get; private set; }

	internal PurchasableItem(string name, decimal price)
	{
		this.name = name;
		this.priceInLocalCurrency = price;
	}
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseDeferred;

	private const string CurrencyKey = "Unibill.currency.";

	// The shop's item order: its price labels are filled from these, slot by slot.
	private static readonly PurchasableItem[] items =
	{
		new PurchasableItem("100 Gold Coins", 0.99m),
		new PurchasableItem("250 Gold Coins", 1.99m),
		new PurchasableItem("500 Gold Coins", 3.99m),
		new PurchasableItem("1000 Gold Coins", 6.99m),
	};

	public static PurchasableItem[] AllPurchasableItems
	{
		get { return (PurchasableItem[])items.Clone(); }
	}

	// The callers pass null: nothing is read from the settings.
	public static void Initialise(object settings)
	{
		if (onBillerReady != null)
		{
			onBillerReady(UnibillState.SUCCESS);
		}
	}

	// Unpaid: the purchase fails.
	public static void initiatePurchase(PurchasableItem item, string developerPayload)
	{
		if (onPurchaseFailed != null)
		{
			onPurchaseFailed(new PurchaseFailedEvent());
		}
	}

	public static decimal GetCurrencyBalance(string currencyId)
	{
		string saved = PlayerPrefs.GetString(CurrencyKey + currencyId, "0");
		return decimal.Parse(saved, CultureInfo.InvariantCulture);
	}

	public static void CreditBalance(string currencyId, decimal amount)
	{
		SetBalance(currencyId, GetCurrencyBalance(currencyId) + amount);
	}

	public static void DebitBalance(string currencyId, decimal amount)
	{
		SetBalance(currencyId, GetCurrencyBalance(currencyId) - amount);
	}

	private static void SetBalance(string currencyId, decimal balance)
	{
		PlayerPrefs.SetString(CurrencyKey + currencyId, balance.ToString(CultureInfo.InvariantCulture));
	}
}

namespace Unibill
{
	public class PurchaseEvent
	{
		internal PurchaseEvent()
		{
		}
	}

	public class PurchaseFailedEvent
	{
		internal PurchaseFailedEvent()
		{
		}
	}
}
