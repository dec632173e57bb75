/*
 * Persistent settings holder. Awake keeps the object across scene loads, and Start publishes the
 * static instance and loads the music, sound and first-time flags from PlayerPrefs. The Change
 * methods flip a flag and store it back as 1 or 0.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GlobalController : MonoBehaviour {

	public static GlobalController instantiate;

	public bool inGameShopActive;

	public bool shopEnabled, settingsEnabled, statisticsEnabled;
	public bool noInternetPopup;
	public bool thanksVideo;
	public bool TAUnlockedPopup;
	public bool showUnlockPopup;

	public bool isRetry;
	
	public bool canPlay = true;
	
	public bool musicEnabled = true;
	public bool soundEnabled = true;

	public bool arcadeFirstTime = true;
	public bool timeAttackFirstTime = true;
	
	public bool menuEnabled = true;

	public bool shopBtnEnabled = true;
	public bool settingsBtnEnabled = true;
	public bool statisticsBtnEnabled = true;
	

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () {
		instantiate = this;
		PlayerPrefs.SetInt("Rate", 1);

		// A missing key reads as 1, so each flag defaults to true on first run.
		if(PlayerPrefs.GetInt("Music", 1) == 1) {
			musicEnabled = true;
		}
		else {
			musicEnabled = false;
		}
		
		if(PlayerPrefs.GetInt("Sound", 1) == 1) {
			soundEnabled = true;
		}
		else {
			soundEnabled = false;
		}

		if(PlayerPrefs.GetInt("arcadeFirstTime", 1) == 1) {
			arcadeFirstTime = true;
		}
		else {
			arcadeFirstTime = false;
		}
		
		if(PlayerPrefs.GetInt("timeAttackFirstTime", 1) == 1) {
			timeAttackFirstTime = true;
		}
		else {
			timeAttackFirstTime = false;
		}
	}

	/// <summary>
	/// Stores the new value in PlayerPrefs so that Start reads it back on the next launch; sound
	/// works the same way.
	/// </summary>
	public void ChangeMusicEnabled() {
		if(musicEnabled) {
			musicEnabled = false;
			PlayerPrefs.SetInt("Music", 0);
		}
		else {
			musicEnabled = true;
			PlayerPrefs.SetInt("Music", 1);
		}
	}

	public void ChangeSoundEnabled() {
		if(soundEnabled) {
			soundEnabled = false;
			PlayerPrefs.SetInt("Sound", 0);
		}
		else {
			soundEnabled = true;
			PlayerPrefs.SetInt("Sound", 1);
		}
	}
}
