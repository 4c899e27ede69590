/*
 * Plays a sprite frame list on an object the player can touch, in one of two modes. With
 * actionAfterCollision set, the frames start after delay on the first Player contact. canCollide
 * then stops later contacts from starting them again until ResetSprite. Otherwise the frames play
 * from Start, and a Player contact stops them and blanks the sprite. ResetSprite sets the sprite
 * back to blank or to its first frame, and in the second mode restarts the frames.
 */
using UnityEngine;
using System.Collections;

public class CollisionSpriteAnimator : MonoBehaviour
{
    public bool actionAfterCollision = true;
    public UISprite sprite;
    public float delay;
    public SpriteProperties[] sprites;
    public bool resetSpriteWithEmptyName;
    public bool loop;

    /// <summary>
    /// Cleared by the first collision animation; only ResetSprite sets it again.
    /// </summary>
    bool canCollide;
    Coroutine cor;

    void Start()
    {
        canCollide = true;
        Boost();
    }

    void Boost()
    {
        if(!actionAfterCollision)
        {
            // A reset while the frames still run stops them before they start again.
            if (cor != null) StopCoroutine(cor);
            cor = StartCoroutine(AnimateBoost());
        }
    }

    /// <summary>
    /// canCollide is checked after delay, so two contacts within delay start two coroutines but
    /// only the first plays frames.
    /// </summary>
    IEnumerator Animate()
    {
        yield return new WaitForSeconds(delay);

        if (canCollide)
        {
            canCollide = false;

            do
            {
                for (int i = 0; i < sprites.Length; i++)
                {
                    sprite.spriteName = sprites[i].nameOfSprite;
                    yield return new WaitForSeconds(sprites[i].showingTime);
                }

                yield return null;

            } while (loop);
        }
    }

    IEnumerator AnimateBoost()
    {
        yield return new WaitForSeconds(delay);

        do
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                sprite.spriteName = sprites[i].nameOfSprite;
                yield return new WaitForSeconds(sprites[i].showingTime);
            }


            // Yields a frame per pass, so an empty list with loop set still gives control back.
            yield return null;
        } while (loop);
    }

    void OnTriggerEnter(Collider col)
    {
        if ( col.tag == "Player")
        {
            if (actionAfterCollision)
            {
                StartCoroutine(Animate());
            }
            else
            {
                // In this mode canCollide stays true, so every Player contact stops the frames
                // started by Boost.
                if (canCollide)
                {
                    StopCoroutine(cor);
                    sprite.spriteName = string.Empty;
                }
            }
        }
    }

    public void ResetSprite()
    {
        if(resetSpriteWithEmptyName)
        {
            sprite.spriteName = string.Empty;
        }
        else
        {
            // Needs at least one frame in sprites.
            sprite.spriteName = sprites[0].nameOfSprite;
        }
        canCollide = true;
        Boost();
    }
}
