using System;
using UnityEngine;

/// <summary>
/// A car's own clips.
/// </summary>
[Serializable]
public class SoundClipProperties
{
    public AudioClip turn;
}
