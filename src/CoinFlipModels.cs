/*
 * Initialises the referee animation and shows or hides the coin-flip object.
 */
using UnityEngine;

public class CoinFlipModels : MonoBehaviour
{
	public Material coinFlipPlayerMat, coinFlipOpponentMat;
	
	public CoinFlipAnim refereeAnim;
	
	public void Init()
	{
		refereeAnim.Init();
	}
	
	public void Toggle(bool enable)
	{
		gameObject.SetActive(enable);
	}
}
