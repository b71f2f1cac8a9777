// A plain stand-in for the Unity engine, written from what the game's scripts call:
// animator parameters and sound.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Component
{
    Dictionary<string, float> floats = new();
    Dictionary<string, bool> bools = new();

    public void SetFloat(string name, float value) => floats[name] = value;

    public float GetFloat(string name) => floats.GetValueOrDefault(name);

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.GetValueOrDefault(name);

    public void SetTrigger(string name) => SetBool(name, true);
}

// Nothing is heard: playing only marks the source as playing.
public class AudioSource : Component
{
    public AudioClip clip;
    public bool playOnAwake = true;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}

public class AudioClip : Object
{
    public float length { get; private set; }

    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
        new AudioClip { name = name, length = (float)lengthSamples / frequency };
}
