/*
 * Plays a quick shrink-and-restore press animation, then buys priceVal gold coins through the shop
 * manager if CheckInternet succeeds, or else shows a no-internet popup. The anim flag ignores
 * clicks until the sequence ends.
 */
using UnityEngine;
using System.Collections;

public class ShopItemClick : MonoBehaviour {

	public int itemNo;
	public int priceVal = 0;
	bool anim;
	
	void Awake () 
	{
	}
	
	void OnMouseDown()
	{
		if(!anim)
		{
			anim = true;
			StartCoroutine(Clicked());
		}
	}
	
	private IEnumerator Clicked()
	{
		float startScale = gameObject.transform.localScale.x;
		iTween.ScaleTo(gameObject,iTween.Hash("x",startScale*0.8f,"y",startScale*0.8f,"time",0.1f));
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(gameObject,iTween.Hash("x",startScale,"y",startScale,"time",0.1f));
		yield return new WaitForSeconds(0.1f);
		if(CheckInternet.Check())
		{
			ShopManager.SM.Buy(priceVal + " Gold Coins");
		}
		else
		{
			MMControlNFL.instantiate.NoInternetPopup();
		}
		yield return new WaitForSeconds(0.1f);
		anim = false;
	}
}
