/*
 * Unity component that configures each Sound's audio source on start, applies the saved mute
 * preference, registers itself with SoundProvider and starts the gameplay music. The mute state is
 * kept in PlayerPrefs under the key On, where 1 means sound is on.
 */
using System;
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public Sound[] sounds;

    bool isSoundOn;
    const string SOUND_ON = "On";

    void Start()
    {
        // A missing preference reads as 1, so sound is on during a first run.
        isSoundOn = PlayerPrefs.GetInt(SOUND_ON, 1) == 1 ? true : false;

        foreach (Sound s in sounds)
        {
            s.AudioSource.loop = s.IsLoop;
            s.AudioSource.clip = s.AudioClip;
            s.AudioSource.outputAudioMixerGroup = s.AudioMixerGroup;
        }

        if (!isSoundOn)
            TurnSoundOff();

        SoundProvider.LoadSound(this);
        PlaySound(SoundEnums.GAMEPLAY_MUSIC);
    }

    private Sound FindSound(SoundEnums s)
    {
        // Returns null when no entry has that name, and the first match when names repeat.
        return Array.Find(sounds, sound => sound.Name == s);
    }

    public AudioSource SoundSource(SoundEnums n) => FindSound(n).AudioSource;

    public void PlaySound(SoundEnums n)
    {
        var s = FindSound(n);

        s.AudioSource.clip = s.AudioClip;

        s.AudioSource.loop = s.IsLoop;
        
        s.AudioSource.outputAudioMixerGroup = s.AudioMixerGroup;
        
        s.AudioSource.Play();
    }

    public void TurnSoundOn()
    {
        foreach (Sound s in sounds)
        {
            s.AudioSource.mute = false;
        }

        PlayerPrefs.SetInt(SOUND_ON, 1);
        PlayerPrefs.Save();
    }

    public void TurnSoundOff()
    {
        foreach (Sound s in sounds)
        {
            s.AudioSource.mute = true;
        }

        PlayerPrefs.SetInt(SOUND_ON, 0);
        PlayerPrefs.Save();
    }
}
