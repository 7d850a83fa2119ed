/*
 * Inspector-editable entry that ties a sound name to its clip, mixer group, loop flag and audio
 * source.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
    public SoundEnums Name;
    public AudioClip AudioClip;
    public AudioMixerGroup AudioMixerGroup;

    public bool IsLoop;

    public AudioSource AudioSource;
}
