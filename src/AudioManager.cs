/*
 * Plays the game's audio on two sources. Music clips are set on musicSource and started, replacing
 * whatever clip it held. The correct, win and loose effects play once on soundSource, over the
 * music. Other scripts reach it through Link, which is set in Awake.
 */
using UnityEngine;

// Music (the menu's or the loudspeaker's) plays on musicSource, so StopMusic silences either.
public class AudioManager : MonoBehaviour
{
    public static AudioManager Link;

    public AudioSource musicSource;
    public AudioSource soundSource;

    public AudioClip clipMenuMusic, clipLoudSpeaker, clipCorrect, clipWin, clipLoose;

    private void Awake()
    {
        Link = this;
    }

    public void PlayMenuMusic()
    {
        PlayMusic(clipMenuMusic);
    }

    public void PlayLoudSpeaker()
    {
        PlayMusic(clipLoudSpeaker);
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }

    public void PlayCorrect()
    {
        soundSource.PlayOneShot(clipCorrect);
    }

    public void PlayWin()
    {
        soundSource.PlayOneShot(clipWin);
    }

    public void PlayLoose()
    {
        soundSource.PlayOneShot(clipLoose);
    }

    private void PlayMusic(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.Play();
    }
}
