/*
 * Drives a shop screen with four item groups shown one at a time: gold, shirts, gloves and boosts,
 * chosen by EnableItems with 0 to 3. Awake fills the price labels and leaves the three non-gold
 * groups transparent and inactive, so gold is the group visible at start.
 */
using UnityEngine;

public class ShopController : MonoBehaviour {
	
	public GameObject goldItems;
	public GameObject shirtsItems;
	public GameObject glovesItems;
	public GameObject boostsItems;
	
	/// <summary>
	/// Filled in index order from ShopManager.SM.prices, which must hold at least as many entries
	/// as this array.
	/// </summary>
	public TextMesh[] prices = new TextMesh[4];
	
	static bool initalized = false;
	
	void Awake()
	{
		Init();
		
		InstantFadeItems(shirtsItems);
		InstantFadeItems(glovesItems);
		InstantFadeItems(boostsItems);
	}
	
	public void Init()
	{
		initalized = true;
		
		// The prices keep their authored text until ShopManager reports ready; since Init is
		// public, a later call can fill them in.
		if (ShopManager.SM.ready)
		{
			for (int i = 0; i < prices.Length; i++)
			{
				prices[i].text = ShopManager.SM.prices[i];
			}
		}
	}
	
	/// <summary>
	/// Activates the group first because GetComponentsInChildren skips inactive objects by default,
	/// then deactivates it again. Each material colour becomes white with alpha 0, which also
	/// replaces any tint.
	/// </summary>
	void InstantFadeItems(GameObject itemParent)
	{
		itemParent.SetActive(true);
		MeshRenderer[] meshes = itemParent.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < meshes.Length; i++)
		{
			meshes[i].material.color = new Color(1, 1, 1, 0);
		}
		itemParent.SetActive(false);
	}
	
	void ShowFadeElements(GameObject itemParent)
	{
		MeshRenderer[] meshes = itemParent.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < meshes.Length; i++)
		{
			iTween.FadeTo(meshes[i].gameObject, iTween.Hash("alpha", 1.0f, "time", 0.2f));
		}
		
	}
	
	void HideFadeElements(GameObject itemParent)
	{
		MeshRenderer[] meshes = itemParent.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < meshes.Length; i++)
		{
			iTween.FadeTo(meshes[i].gameObject, iTween.Hash("alpha", 0.0f, "time", 0.2f));
		}
	}
	
	void HideFromGold()
	{
		shirtsItems.SetActive(false);
		glovesItems.SetActive(false);
		boostsItems.SetActive(false);	
	}
	
	/// <summary>
	/// Each branch snaps the other three groups to transparent and inactive, activates the chosen
	/// group and fades its meshes to alpha 1 over 0.2 s. Any number outside 0 to 3 changes nothing.
	/// </summary>
	public void EnableItems(int itemsNum)
	{
		if (itemsNum == 0)
		{
			InstantFadeItems(shirtsItems);
			InstantFadeItems(glovesItems);
			InstantFadeItems(boostsItems);
			goldItems.SetActive(true);
			
			HideFadeElements(shirtsItems);
			HideFadeElements(glovesItems);
			HideFadeElements(boostsItems);
			
			ShowFadeElements(goldItems);
			
		}
		
		if (itemsNum == 1)
		{
			
			
			InstantFadeItems(goldItems);
			InstantFadeItems(glovesItems);
			InstantFadeItems(boostsItems);
			shirtsItems.SetActive(true);
			
			
			HideFadeElements(goldItems);
			HideFadeElements(glovesItems);
			HideFadeElements(boostsItems);
			
			ShowFadeElements(shirtsItems);
		}
		if (itemsNum == 2)
		{
			
			InstantFadeItems(goldItems);
			InstantFadeItems(shirtsItems);
			InstantFadeItems(boostsItems);
			glovesItems.SetActive(true);
			
			HideFadeElements(goldItems);
			HideFadeElements(shirtsItems);
			HideFadeElements(boostsItems);
			
			ShowFadeElements(glovesItems);
		}
		if (itemsNum == 3)
		{
			
			InstantFadeItems(goldItems);
			InstantFadeItems(shirtsItems);
			InstantFadeItems(glovesItems);
			boostsItems.SetActive(true);
			
			HideFadeElements(goldItems);
			HideFadeElements(shirtsItems);
			HideFadeElements(glovesItems);
			
			ShowFadeElements(boostsItems);
		}
	}
}
