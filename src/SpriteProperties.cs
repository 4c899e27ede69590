using System;

/// <summary>
/// One frame of a sprite animation: the sprite's name and how long it shows, in seconds.
/// </summary>
[Serializable]
public class SpriteProperties
{
    public string nameOfSprite;
    public float showingTime;
}
