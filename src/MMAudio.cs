using UnityEngine;

/// <summary>
/// Main menu scene audio controller.
/// </summary>
public class MMAudio : MonoBehaviour {
    public AudioSource[] bgms; // holds all background music sources for the main menu scene.	
    private float[] initialVolumes; // array of floats to store the initial volume of each bgm at scene start.

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake() {
        // Converts the bgms array of AudioSources to an array of floats (storing the volume of each bgm) and stotes it in the above declared array of floats 'initialVolumes'.
        initialVolumes = System.Array.ConvertAll( bgms, delegate( AudioSource v ) { return v.volume; } );
    }

    /// <summary>
    /// Start is called just before any of the Update methods is called the first time.
    /// </summary>
    void Start() {

        // Changes each bgm's volume based on the 'Options' static variable: musicVolume (set by the user in the Options menu).
        ChangeVolume( Options.musicVolume );

        // Assign the method 'ChangeVolume' (which takes a float as its parameter) to the 'MusicVolumeChangedEvent'.
        Options.MusicVolumeChangedEvent += new Options.MusicVolumeChanged( ChangeVolume );

        // Plays a random background music for the main menu scene.
        bgms[Random.Range( 0, 3 )].Play();
    }

    /// <summary>
    /// OnDestroy is called when this MonoBehaviour will be destroyed.
    /// </summary>
    void OnDestroy() {

        // Remove the method 'ChangeVolume' from the 'MusicVolumeChangedEvent'.
        Options.MusicVolumeChangedEvent -= new Options.MusicVolumeChanged( ChangeVolume );
    }

    /// <summary>
    /// Changes the volume.
    /// </summary>
    /// <param name="newVolume">New volume.</param>
    private void ChangeVolume( float newVolume ) {

        // For each in the bgm AudioSource array the main menu.
        for( int i = 0; i < bgms.Length; i++ ) {

            // Based on the initial volumes and new volume set by user, will change each audiosource's volume.
            bgms[i].volume = initialVolumes[i] * newVolume;         
        }
    }
}
