using UnityEngine;
using System.Collections;

/// <summary>
/// Plays its frames once on its sprite when asked.
/// </summary>
public class SimpleSpriteAnimator : MonoBehaviour
{
    public UISprite sprite;
    public SpriteProperties[] sprites;

    public void Animate()
    {
        StartCoroutine(IEAnimate());
    }

    IEnumerator IEAnimate()
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            sprite.spriteName = sprites[i].nameOfSprite;
            yield return new WaitForSeconds(sprites[i].showingTime);
        }
    }
}
