/*
 * Owns the match sound sources and exposes them through the static AC reference, with one play
 * method per sound. Awake records each source's inspector volume as a base, then scales it by the
 * Options sound or music level. Each later volume event rescales it the same way. Effects and the
 * ambient track are muted separately from the GlobalController flags. OnDestroy unsubscribes from
 * the static Options events so they stop calling a destroyed component.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{	
    /// <summary>
    /// Overwritten by each instance's Awake, so it points at the most recently woken one.
    /// </summary>
    public static AudioControl AC;
	
	public AudioSource kick;
	public AudioSource whistle;
	public AudioSource save;
	public AudioSource gateHit;
	public AudioSource crowdMiss;
	public AudioSource crowdGoal;
	public AudioSource goal;
	public AudioSource ambient;
	
	float initialVolumeKick;
	float initialVolumeWhistle;
	float initialVolumeSave;
	float initialVolumeGate;
	float initialVolumeCrowdMiss;
	float initialVolumeCrowdGoal;
	float initialVolumeGoal;
	float initialVolumeAmbient;
	
	bool musicEnabled;
	bool soundEnabled;


    void Awake()
    {
        AC = this;
		
		Options.SoundVolumeChangedEvent += SoundVolumeChanged;
		Options.MusicVolumeChangedEvent += MusicVolumeChanged;
		
		// Bases must be read before the first scaling call, because scaling overwrites volume;
		// reading it afterwards would compound factors (base 0.8 scaled by 0.5 twice ends at 0.2).
		initialVolumeKick = kick.volume;
		initialVolumeWhistle = whistle.volume;
		initialVolumeSave = save.volume;
		initialVolumeGate = gateHit.volume;
		initialVolumeCrowdMiss = crowdMiss.volume;
		initialVolumeCrowdGoal = crowdGoal.volume;
		initialVolumeGoal = goal.volume;
		SoundVolumeChanged(Options.soundVolume);
		
		initialVolumeAmbient = ambient.volume;
		MusicVolumeChanged(Options.musicVolume);
		
		// Mute is separate from volume, so a muted source keeps its scaled volume.
		if (!GlobalController.instantiate.musicEnabled)
        {
            ambient.mute = true;
        }
        else
        {
            ambient.mute = false;
        }
		
		if (!GlobalController.instantiate.soundEnabled)
		{
			kick.mute = true;
			whistle.mute = true;
			save.mute = true;
			gateHit.mute = true;
			crowdMiss.mute = true;
			crowdGoal.mute = true;
			goal.mute = true;
		}
		else
        {
            kick.mute = false;
            whistle.mute = false;
            save.mute = false;
            gateHit.mute = false;
            crowdMiss.mute = false;
            crowdGoal.mute = false;
            goal.mute = false;
		}
    }
	
	void OnDestroy()
	{
		Options.SoundVolumeChangedEvent -= SoundVolumeChanged;
		Options.MusicVolumeChangedEvent -= MusicVolumeChanged;
	}
	
	/// <summary>
	/// Always scales from the stored base, so repeated events don't accumulate: base 0.8 with
	/// soundVolume 0.5 gives 0.4.
	/// </summary>
	void SoundVolumeChanged(float soundVolume)
	{
		kick.volume = initialVolumeKick * soundVolume;
		whistle.volume = initialVolumeWhistle * soundVolume;
		save.volume = initialVolumeSave * soundVolume;
		gateHit.volume = initialVolumeGate * soundVolume;
		crowdMiss.volume = initialVolumeCrowdMiss * soundVolume;
		crowdGoal.volume = initialVolumeCrowdGoal * soundVolume;
		goal.volume = initialVolumeGoal * soundVolume;
	}
	
	void MusicVolumeChanged(float musicVolume)
	{
		ambient.volume = initialVolumeAmbient * musicVolume;
	}
	
	public void PlayKick()
	{
        kick.Play();
    }
	
	public void PlayWhistle()
	{
		whistle.Play();
	}
	
	public void PlaySave()
	{
		save.Play();
	}
	
	public void PlayGateHit()
	{
		gateHit.Play();
	}
	
	public void PlayCrowdMiss()
	{
		crowdMiss.Play();
	}
	
	public void PlayCrowdGoal()
	{
		crowdGoal.Play();
	}
	
	public void PlayGoal()
	{
		goal.Play();
	}
}
