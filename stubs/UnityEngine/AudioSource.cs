// Stand-in for Unity's AudioSource.
namespace UnityEngine;

/// <summary>
/// Plays sounds; the stand-in shows what it plays as a log line.
/// </summary>
public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip, float volumeScale)
    {
        Debug.Log(this.name + " plays " + clip.name + " at volume " + volumeScale);
    }
}
