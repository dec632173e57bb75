using UnityEngine;

public class PlayerLevel : MonoBehaviour {
	public static float playerLevel = 1;
	void Awake(){
		float i = PlayerPrefs.GetFloat("PlayerLevel",1);
		if(i==0)
			i = 1;
		playerLevel = i;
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
