using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays sounds as AudioSources on its own object, clips loaded from Resources/Sounds. Stopping
/// keeps the entries, so muted music can be played again.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public List<AudioSource> loopSounds = new List<AudioSource>();
    public List<AudioSource> fxSounds = new List<AudioSource>();

    /// <summary>
    /// With replaceLoops the current loop sounds are removed first, so menu and game music never
    /// play together.
    /// </summary>
    public void AddLoopSound(string soundName, bool loop, float volume, bool replaceLoops)
    {
        if (replaceLoops)
        {
            foreach (AudioSource source in loopSounds)
            {
                Destroy(source);
            }
            loopSounds.Clear();
        }
        loopSounds.Add(PlaySound(soundName, loop, volume));
    }

    public void AddFxSound(string soundName, bool loop, float volume)
    {
        fxSounds.Add(PlaySound(soundName, loop, volume));
    }

    public void stopLoopSounds()
    {
        foreach (AudioSource source in loopSounds)
        {
            source.Stop();
        }
    }

    public void stopFxSounds()
    {
        foreach (AudioSource source in fxSounds)
        {
            source.Stop();
        }
    }

    AudioSource PlaySound(string soundName, bool loop, float volume)
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = Resources.Load("Sounds/" + soundName) as AudioClip;
        source.loop = loop;
        source.volume = volume;
        source.Play();
        return source;
    }
}
