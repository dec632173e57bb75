/*
 * Keeps the game's audio and vibration settings as static state backed by PlayerPrefs. Init copies
 * the stored values into the private fields, and each setter stores its value and saves at once.
 * The two volume setters and loweredVolume raise change events that carry the effective volume, so
 * listeners never apply the lowering factor themselves. loweredVolume is not stored, so it starts
 * off again on each run.
 */
using UnityEngine;


public class Options
{
	public delegate void MusicVolumeChanged(float val);

	public delegate void SoundVolumeChanged(float val);

	private const float loweredVolumeMultiplier = 0.01f;

	private static bool pVibrationsEnabled;

	private static float pMusicVolume = 1f;

	private static float pSoundVolume = 1f;

	public static bool pLoweredVolume;

	private static bool pWantsAudioConnection = true;

	public static event MusicVolumeChanged MusicVolumeChangedEvent;

	public static event SoundVolumeChanged SoundVolumeChangedEvent;

	public static float musicVolume
	{
		get
		{
			// Effective volume: a stored 0.8 with loweredVolume on gives 0.008.
			return (!loweredVolume) ? pMusicVolume : (pMusicVolume * loweredVolumeMultiplier);
		}
		set
		{
			// The value is clamped before it is stored, so setting 1.5 saves and reports 1.
			pMusicVolume = Mathf.Clamp01(value);
			PlayerPrefs.SetFloat("MusicVolume", pMusicVolume);
			PlayerPrefs.Save();
			if (Options.MusicVolumeChangedEvent != null)
			{
				Options.MusicVolumeChangedEvent((!loweredVolume) ? pMusicVolume : (pMusicVolume * loweredVolumeMultiplier));
			}
		}
	}

	public static float soundVolume
	{
		get
		{
			return (!loweredVolume) ? pSoundVolume : (pSoundVolume * loweredVolumeMultiplier);
		}
		set
		{
			pSoundVolume = Mathf.Clamp01(value);
			PlayerPrefs.SetFloat("SoundVolume", pSoundVolume);
			PlayerPrefs.Save();
			if (Options.SoundVolumeChangedEvent != null)
			{
				Options.SoundVolumeChangedEvent((!loweredVolume) ? pSoundVolume : (pSoundVolume * loweredVolumeMultiplier));
			}
		}
	}

	public static bool loweredVolume
	{
		get
		{
			return pLoweredVolume;
		}
		set
		{
			// Only the flag changes and the stored volumes stay as they are, so clearing it
			// restores them exactly; both events fire even when the value is unchanged.
			pLoweredVolume = value;
			if (Options.MusicVolumeChangedEvent != null)
			{
				Options.MusicVolumeChangedEvent((!loweredVolume) ? pMusicVolume : (pMusicVolume * loweredVolumeMultiplier));
			}
			if (Options.SoundVolumeChangedEvent != null)
			{
				Options.SoundVolumeChangedEvent((!loweredVolume) ? pSoundVolume : (pSoundVolume * loweredVolumeMultiplier));
			}
		}
	}

	public static bool vibrationsEnabled
	{
		get
		{
			return pVibrationsEnabled;
		}
		set
		{
			pVibrationsEnabled = value;
			PlayerPrefs.SetInt("VibrationsEnabled", pVibrationsEnabled.ToBit());
			PlayerPrefs.Save();
		}
	}

	public static bool wantsAudioConnection
	{
		get
		{
			return pWantsAudioConnection;
		}
		set
		{
			pWantsAudioConnection = value;
			PlayerPrefs.SetInt("WantsAudio", pWantsAudioConnection.ToBit());
			PlayerPrefs.Save();
		}
	}

	public static void Init()
	{
		pSoundVolume = PlayerPrefs.GetFloat("SoundVolume", 1f);
		pMusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1f);
		// Both flags are stored as 1 or 0 through ToBit. A missing key reads as 0, so after Init
		// both flags are false until the player sets them, whatever the field initialisers say.
		pVibrationsEnabled = (PlayerPrefs.GetInt("VibrationsEnabled", 0) == 1);
		pWantsAudioConnection = (PlayerPrefs.GetInt("WantsAudio", 0) == 1);
	}
}
