/*
 * Returns the boolean result of an Android plugin's static isMusicActive call.
 */
using UnityEngine;


public class PlayerMusic : MonoBehaviour
{
	public static bool IsMusicActive()
	{
		return new AndroidJavaClass("com.mivefen.ismusicactive.UnityPlugin").CallStatic<bool>("isMusicActive", new object[0]);
	}
}
