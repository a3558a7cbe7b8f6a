using UnityEngine;

/// <summary>
/// Plays one-shot sounds and the one looping song. One per scene, reached through Instance.
/// </summary>
public class SoundPlayer : MonoBehaviour {
    public static SoundPlayer Instance;

    public AudioSource oneShotSoundsSource;
    public AudioSource loopSoundSource;

    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(AudioClip clip)
    {
        oneShotSoundsSource.PlayOneShot(clip);
    }

    public void PlayLoopSound(AudioClip clip)
    {
        loopSoundSource.clip = clip;
        loopSoundSource.loop = true;
        loopSoundSource.Play();
    }

    public void StopLoopSound()
    {
        loopSoundSource.Stop();
    }
}
