/*
 * Animates a material's _Blend between 0 and 1 over buttonTime seconds. A shared lock lets only
 * one toggle animation run at a time, and the coroutine releases it when it finishes.
 */
using UnityEngine;
using System.Collections;

public class OptionsElementsController : MonoBehaviour {

	bool locked = false;
	float buttonTime = 0.2f;

	public bool ToggleOption(Material mat) {
		if (locked) return false;

		float currentValue = mat.GetFloat("_Blend");

		// Only an exact 0 blends forward; any other value, including a partial one, blends back
		// toward 0.
		if(currentValue == 0.0f) {
			StartCoroutine (BlendOptionTex (mat));
		}
		else {
			StartCoroutine(StartBlendBack(mat));
		}
		locked = true;
		return true;
	}
	
	IEnumerator BlendOptionTex(Material mat){
		float timePassed = 0.0f;
		float blendTime = buttonTime;
		while (timePassed < blendTime){
			mat.SetFloat("_Blend",timePassed/blendTime);
			timePassed += Time.deltaTime;
			yield return null;
		}
		mat.SetFloat("_Blend",1.0f);
		locked = false;
	}

	IEnumerator StartBlendBack(Material mat)
	{
		float blendTime = buttonTime;
		while(blendTime >= 0.0f)
		{
			mat.SetFloat("_Blend",blendTime/buttonTime);
			blendTime -= Time.deltaTime;
			yield return null;
		}

		mat.SetFloat("_Blend",0.0f);
		locked = false;
	}
}
