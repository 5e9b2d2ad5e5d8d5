using UnityEngine;

public class AudioManagerScript : MonoBehaviour
{
    // Method to set the AudioListener volume to zero and the AudioSource volume to the minimum
    public void MuteAllAudio()
    {
        // Muting sets both the global listener volume and each source's own volume, so unmuting
        // has to restore both.
        AudioListener.volume = 0f; // Set global audio volume to zero

        // Mute all AudioSource components in the scene
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        // FindObjectsOfType only finds active objects, so sources activated after this call keep
        // whatever volume they had.
        foreach (AudioSource source in audioSources)
        {
            source.volume = 0f; // Set to minimum
        }
    }

    // Method to reset the AudioListener volume to 1 and the AudioSource volume to 1
    public void UnmuteAllAudio()
    {
        AudioListener.volume = 1f; // Restore global audio volume to full

        // Unmute all AudioSource components in the scene
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        // Every source is set to 1, so any per-source volume set in the Inspector is lost after
        // unmuting.
        foreach (AudioSource source in audioSources)
        {
            source.volume = 1f; // Set to full
        }
    }
}
