/*
 * Runs an equip toggle for a shop item by animating the material's _Blend between 0 and 1. The
 * result is stored in PlayerPrefs under a key built from the parent's ShopItemClick itemNo. A
 * click blends this item on and blends every active entry in otherItems off. Awake restores a
 * saved on state, and the locked flag drops toggles while a blend runs.
 */
using UnityEngine;
using System.Collections;

public class EquipItem : MonoBehaviour
{
	private float buttonTime = .2f;
	private bool locked;
	
	public EquipItem[] otherItems;
	
	void Awake()
	{
		int check = PlayerPrefs.GetInt("ItemEquipState_" + transform.parent.gameObject.GetComponent<ShopItemClick>().itemNo, 0);
		if(check == 1)
			GetComponent<MeshRenderer>().material.SetFloat("_Blend", 1f);
	}
	
	void OnMouseDown()
	{
		ToggleOption(GetComponent<MeshRenderer>().material, true);
		
		for(int x = 0; x < otherItems.Length; x++)
		{
			if(otherItems[x].gameObject.activeSelf)
				otherItems[x].ToggleOption(otherItems[x].GetComponent<MeshRenderer>().material, false);
		}
	}
	
	public void ToggleOption(Material mat, bool on)
	{
		// A toggle arriving mid-blend is discarded, not queued.
		if(locked)
			return;
		
		locked = true;
		
		if(on)
			StartCoroutine(BlendOptionTex(mat));
		else
			StartCoroutine(StartBlendBack(mat));
	}
	
	IEnumerator BlendOptionTex(Material mat)
	{
		float timePassed = 0f;
		float blendTime = buttonTime;
		float blendVal = mat.GetFloat("_Blend");
		
		if(blendVal != 1f)
		{
			while(timePassed < blendTime)
			{
				mat.SetFloat ("_Blend", timePassed/blendTime);
				timePassed += Time.deltaTime;
				yield return null;
			}
			// The state is saved only after a full blend, and _Blend is snapped to exactly 1
			// because the loop's last step stays below it.
			PlayerPrefs.SetInt("ItemEquipState_" + transform.parent.gameObject.GetComponent<ShopItemClick>().itemNo, 1);
			mat.SetFloat ("_Blend", 1f);
			locked = false;
		}
		else
		{
			locked = false;
			yield return null;
		}
	}
	
	IEnumerator StartBlendBack(Material mat)
	{
		float blendVal = mat.GetFloat("_Blend");
		
		if(blendVal != 0f)
		{
			float blendTime = buttonTime;
			while(blendTime >= 0f)
			{
				mat.SetFloat("_Blend", blendTime/buttonTime);
				blendTime -= Time.deltaTime;
				yield return null;
			}
			PlayerPrefs.SetInt("ItemEquipState_" + transform.parent.gameObject.GetComponent<ShopItemClick>().itemNo, 0);
			mat.SetFloat("_Blend", 0f);
			
			locked = false;
		}
		else
		{
			locked = false;
			yield return null;
		}
	}
}
