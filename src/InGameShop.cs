/*
 * Slides the in-game shop popup in and out and keeps GlobalController's shop flags in step. Shop
 * opens only while shopBtnEnabled is set; it hides any no-funds popup, refreshes prices and sets
 * shopEnabled after the 0.5 s slide. HideShop acts only once shopEnabled is set, so a hide during
 * the opening slide does nothing.
 */
using UnityEngine;

public class InGameShop : MonoBehaviour
{
	/// <summary>
	/// Set in Start to the most recently started instance.
	/// </summary>
	public static InGameShop instantiate;
	public GameObject shopPopup;
	
	private void Start ()
	{
		instantiate = this;
	}
	
	public void Shop()
	{
		if(GlobalController.instantiate.shopBtnEnabled)
		{
			GlobalController.instantiate.inGameShopActive = true;
			if(NoFoundsPopup.instantiate.noFoundsPopup.activeSelf)
			{
				NoFoundsPopup.instantiate.noFoundsPopup.SetActive(false);
			}
			ShopPrices.instantiate.ShowPrices();
			iTween.MoveTo(shopPopup, iTween.Hash("y", -11.74f, "time", 0.5f));
			Invoke ("ActivateShop", 0.5f);
		}
	}
	
	public void ActivateShop()
	{
		GlobalController.instantiate.shopEnabled = true;
	}
	
	public void HideShop()
	{
		if(GlobalController.instantiate.shopEnabled)
		{
			GlobalController.instantiate.shopEnabled = false;
			GlobalController.instantiate.shopBtnEnabled = true;
			iTween.MoveTo(shopPopup, iTween.Hash("y", -23.37f, "time", 0.5f));
			GlobalController.instantiate.inGameShopActive = false;
		}
	}
}
