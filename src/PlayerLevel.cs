/*
 * Keeps the player level in a static field. It is read from PlayerPrefs on Awake, where a stored 0
 * becomes 1, and saved on UpdateLevel and on quit.
 */
using UnityEngine;

public class PlayerLevel : MonoBehaviour {
	public static float playerLevel = 1;
	void Awake(){
		float level = PlayerPrefs.GetFloat("PlayerLevel",1);
		if(level==0)
			level = 1;
		playerLevel = level;
	}
	public void UpdateLevel(float val)
	{
		playerLevel = val;
		PlayerPrefs.SetFloat("PlayerLevel", val);
	}
	void OnApplicationQuit(){
		PlayerPrefs.SetFloat("PlayerLevel", playerLevel);
	}
}
