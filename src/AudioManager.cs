using UnityEngine;

/// <summary>
/// Plays sound effects through the AudioSource beside it.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager instance;

    private void Awake()
    {
        AudioManager.instance = this;
    }

    /// <summary>
    /// Plays the clip once at that volume.
    /// </summary>
    public static void PlayEffect(AudioClip clip, float volume)
    {
        AudioManager.instance.GetComponent<AudioSource>().PlayOneShot(clip, volume);
    }
}
