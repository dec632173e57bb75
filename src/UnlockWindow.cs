/*
 * A confirmation window for unlocking a team (type 0, price 200) or a stadium (any other type,
 * price 1000). Show fills in the labels and picks either the yes/no buttons or the
 * not-enough-currency notice. A handler on the global currency event keeps that choice current.
 * OpenFor does nothing until Init has stored the instance.
 */
using UnityEngine;

public class UnlockWindow : MonoBehaviour {
	public TextMesh typeTM;
	public TextMesh currencyTM;
	
	public TextMesh priceTM;
	
	int currentPrice;
	public GameObject yesno,notEnoughCurrency;
	int unlockType; // 0 - team, 1 - stadium
	int itemNum;
	
	public static UnlockWindow instance;
	
	public void Init()
	{
		instance = this;
	}
	
	void Awake() {
		Global.CurrencyChangedEvent += CheckCurrency;
	}
	
	void OnDestroy() {
		Global.CurrencyChangedEvent -= CheckCurrency;
	}
	
	public static void OpenFor(int unlockType, int itemNum) {
		if (instance != null) instance.Show(unlockType, itemNum);

	}
	
	public void Show(int unlockType, int itemNum)
	{
		this.gameObject.SetActive(true);
		
		this.unlockType = unlockType;
		this.itemNum = itemNum;
		if(unlockType == 0)	// team
		{
			typeTM.text = "team";
			currentPrice = 200;
		}
		else 				// stadium
		{
			typeTM.text = "stadium";
			currentPrice = 1000;
		}
		
		priceTM.text = currentPrice.ToString();
	
		if(Global.Currency >= currentPrice)
		{
			yesno.SetActive(true);
			notEnoughCurrency.SetActive(false);
		}
		else
		{
			yesno.SetActive(false);
			notEnoughCurrency.SetActive(true);	
		}
	}
	
	/// <summary>
	/// Runs on every currency change and compares against the last price set by Show; before any
	/// Show, currentPrice is 0.
	/// </summary>
	public void CheckCurrency() {
		if(Global.Currency >= currentPrice)
		{
			yesno.SetActive(true);
			notEnoughCurrency.SetActive(false);
		}
		else
		{
			yesno.SetActive(false);
			notEnoughCurrency.SetActive(true);	
		}
	}
	
	public void UnlockAction()
	{
		if(unlockType == 0) 
		{
			Unlockables.UnlockTeam(itemNum);
			AchievementsController.UnlockAchievement(TypeOfAchievement.Other, "Suit up!");
			
		}
		else
		{
			AchievementsController.UnlockAchievement(TypeOfAchievement.Other, "New is better");
			Unlockables.UnlockStadium(itemNum);
		}
		this.gameObject.SetActive(false);
	}
	
	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
	
	public void CancelAction()
	{
		Hide();
	}
}
