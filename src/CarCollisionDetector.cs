/*
 * Handles the car's trigger contacts by the other collider's tag. A pit, roadblock or timber hit
 * ends the run with crash frames, smoke and a disabled collider. Other obstacles cost speed and
 * health, and some also play a jump or dip tween. Jet and NOS pickups raise the shared
 * RoadMoving.speed and run timed flame frames. canCollide keeps a second boost from starting until
 * the first has put its saved speed back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// CarMover is required because SetDamage reads its armor value.
/// </summary>
[RequireComponent(typeof(CarMover))]
public class CarCollisionDetector : MonoBehaviour
{
    /// <summary>
    /// Shared road speed that collisions and boosts read and write, and that CarMover also raises
    /// every tick.
    /// </summary>
    public RoadMoving roadMoving;
    /// <summary>
    /// Target of the Jump and Fall tweens.
    /// </summary>
    public Transform car;

    public UISprite[] spritesToDisable;
    public SimpleSpriteAnimator smokeAnimator;
    public float delay;

    [Header("V---------------PIT----------------V")]
    public UISprite spritePit;
    public SpriteProperties[] spritesAnimPit;
    public UISprite spritePitCrush;
    public SpriteProperties[] spritesAnimPitCrush;
    public Vector3 smokeLocalPosPit;

    [Header("V---------------ROADBLOCK----------------V")]
    public UISprite spriteRoadBlock;
    public SpriteProperties[] spritesAnimRoadBlock;
    public UISprite spriteRoadBlockCrush;
    public SpriteProperties[] spritesAnimRoadBlockCrush;

    public Vector3 smokeLocalPosRoadBlock;
    

    [Header("V---------------TIMBER----------------V")]
    public UISprite spriteTimber;
    public SpriteProperties[] spritesAnimTimber;
    public UISprite spriteTimberCrush;
    public SpriteProperties[] spritesAnimTimberCrush;

    public Vector3 smokeLocalPosTimber;
    

    [Header("V---------------JET----------------V")]
    public UISprite[] spritesJet;
    /// <summary>
    /// Shown once on every jet sprite before the speed multiplier is applied.
    /// </summary>
    public SpriteProperties[] spritesStartAnimJet;
    /// <summary>
    /// Repeated timeCount times while the multiplied speed lasts.
    /// </summary>
    public SpriteProperties[] spritesAnimJet;

    [Header("V---------------NOS----------------V")]
    public UISprite[] spritesNOS;
    public SpriteProperties[] spritesStartAnimNOS;
    public SpriteProperties[] spritesAnimNOS;

    public bool loop;

    /// <summary>
    /// True while no boost runs; AnimateBoost clears it for the boost's whole length.
    /// </summary>
    bool canCollide;
    /// <summary>
    /// Set by the gameOver event; it keeps AnimateBoost from restoring the saved speed.
    /// </summary>
    bool gameOver;

    BoxCollider boxCollider;
    CarMover carMover;

    #region Impact Message System
    static Dictionary<string, int> im;
    #endregion

    void OnEnable()
    {
        carMover = GetComponent<CarMover>();
        // Needs a child named "Collider" with a BoxCollider; a crash disables it so no further
        // triggers reach this component.
        boxCollider = transform.Find("Collider").GetComponent<BoxCollider>();
        canCollide = true;

        spritePit.spriteName = string.Empty;
        spritePitCrush.spriteName = string.Empty;
        spriteRoadBlock.spriteName = string.Empty;
        spriteRoadBlockCrush.spriteName = string.Empty;
        spriteTimber.spriteName = string.Empty;
        spriteTimberCrush.spriteName = string.Empty;
        gameOver = false;
        GameEventManager.gameOver += SetGameOver;
        
    }

    void OnDisable()
    {
        GameEventManager.gameOver -= SetGameOver;
    }

    void SetGameOver()
    {
        gameOver = true;
    }

    /// <summary>
    /// Waits delay, hides spritesToDisable, then steps spriteToAnimate through the frames, each for
    /// its showingTime, and finally moves the smoke animator to smokePos and starts it. With loop
    /// set the frames repeat and the smoke step is not reached.
    /// </summary>
    IEnumerator Animate(UISprite spriteToAnimate, SpriteProperties[] sprites, UISprite[] disable, Vector3 smokePos)
    {
        yield return new WaitForSeconds(delay);

        for (int j = 0; j < disable.Length; j++)
        {
            disable[j].gameObject.SetActive(false);
        }

        do
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                spriteToAnimate.spriteName = sprites[i].nameOfSprite;
                yield return new WaitForSeconds(sprites[i].showingTime);
            } 

            // Yields one frame per pass, so an empty frame list with loop set still gives control
            // back each frame.
            yield return null;
                 
        }
        while (loop);

        //Smoke
        smokeAnimator.transform.localPosition = smokePos;
        smokeAnimator.Animate();

    }

    /// <summary>
    /// Untagged or unknown tags change nothing but still reach the log line. Crash cases stop the
    /// road before sending game over, so CarMover's slowdown starts from zero.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        switch (col.tag)
        {
            case "block_pit":
                SetAnim(spritePit, spritesAnimPitCrush, smokeLocalPosPit);
                GameEventManager.SendGameOver();
                SoundPlay.instance.Pit();
                SetDamage(col.gameObject);
                boxCollider.enabled = false;
                break;

            case "block_roadblock":
                SetAnim(spriteRoadBlock, spritesAnimRoadBlockCrush, smokeLocalPosRoadBlock);
                GameEventManager.SendGameOver();
                SoundPlay.instance.Roadblock();
                SetDamage(col.gameObject);
                boxCollider.enabled = false;
                break;

            case "block_timber":
                SetAnim(spriteTimber, spritesAnimTimberCrush, smokeLocalPosTimber);
                GameEventManager.SendGameOver();
                SoundPlay.instance.Timber();
                SetDamage(col.gameObject);
                boxCollider.enabled = false;
                break;

            case "block_speedbump":
                // Jump and Fall start only when no tween runs on the car, so a second bump during
                // a jump only costs speed and health.
                Jump();
                SoundPlay.instance.Speedbump();
                // -3 applies only above 8: a speed of 9 becomes 6, while 8 stays 8.
                IncDecSpeed(-3.0f);
                SetDamage(col.gameObject);
                break;

            case "block_stone":
                Jump();
                SoundPlay.instance.Stone();
                IncDecSpeed(-3.0f);
                SetDamage(col.gameObject);
                break;

            case "block_water_big":
                Fall();
                SoundPlay.instance.PlashBig();
                IncDecSpeed(-3.0f);
                SetDamage(col.gameObject);
                break;

            case "block_water_small":
                SoundPlay.instance.PlashSmall();
                IncDecSpeed(-1.0f);
                SetDamage(col.gameObject);
                break;

            case "block_dirt":
				SoundPlay.instance.PlashSmall();
            	IncDecSpeed(-3.0f);
            	SetDamage(col.gameObject);
                break;

            case "block_cone":
				SoundPlay.instance.Cone();
                IncDecSpeed(-2.0f);
                SetDamage(col.gameObject);
                break;

            case "block_stand":
				SoundPlay.instance.Stand();
                IncDecSpeed(-2.0f);
                SetDamage(col.gameObject);
                break;

            case "block_gravel":
				SoundPlay.instance.Gravel();
                IncDecSpeed(-1.0f);
                SetDamage(col.gameObject);
                break;


            // The added speed applies even when another boost is running, but then AnimateBoost
            // skips the multiplier.
            case "boost_jet": 
                IncDecSpeed(3.0f);
                // Jet gives x1.5 speed for 30 passes over its frames; NOS below gives x1.2 for 20.
                SetBoost(spritesJet, spritesStartAnimJet, spritesAnimJet, 1.5f, 30);
				SoundPlay.instance.JetStart();
                break;

            case "boost_nos":
                IncDecSpeed(2.0f);
                SetBoost(spritesNOS, spritesStartAnimNOS, spritesAnimNOS, 1.2f, 20);
				SoundPlay.instance.NitroStart();
                break;
        }

        Debug.Log("killed!");

    }

    /// <summary>
    /// The obstacle must carry a DamageMaker. Armor is subtracted first, so a damage of 20 with
    /// armor 5 sends -15. Each hit also asks for a red flash.
    /// </summary>
    void SetDamage(GameObject col)
    {
        var damage = col.GetComponent<DamageMaker>().damageInPercent;
        var lifeToRemove = damage - carMover.armor;
        GameEventManager.SendChangeHealth(-lifeToRemove);
        GameEventManager.SendRedFlash();
    }

    /// <summary>
    /// A step can cross a bound: 48 + 3 gives 51, and 9 - 3 gives 6.
    /// </summary>
    void IncDecSpeed(float value)
    {
        if (value < 0)
        {
            if (roadMoving.speed > 8.0f)
            {
                roadMoving.speed += value;
            }
        }
        else
        {
            if (roadMoving.speed < 49.0f)
            {
                roadMoving.speed += value;
            }
        }
    }

    void SetAnim(UISprite sprite, SpriteProperties[] spriteProps, Vector3 smokePos)
    {
        roadMoving.speed = 0.0f;
        StartCoroutine(Animate(sprite, spriteProps, spritesToDisable, smokePos));
    }

    void SetBoost(UISprite[] sprites, SpriteProperties[] spritePropsStart,
                    SpriteProperties[] spriteProps, float speedQ, int timeCount)
    {
        StartCoroutine(AnimateBoost(sprites, spritePropsStart, spriteProps, speedQ, timeCount));
    }

    /// <summary>
    /// After delay it does nothing if another boost holds canCollide. Otherwise it plays the start
    /// frames, saves speed and multiplies it by speedQ, then repeats the main frames timeCount
    /// times. It then clears the sprites and, unless the game ended, writes the saved speed back:
    /// 20 with speedQ 1.5 runs at 30, then returns to 20.
    /// </summary>
    IEnumerator AnimateBoost(UISprite[] spritesToAnimate, 
                                        SpriteProperties[] spritesStart, 
                                        SpriteProperties[] sprites, 
                                        float speedQ,
                                        int timeCount)
    {
        yield return new WaitForSeconds(delay);

        float speed = 0.0f;

        if (canCollide)
        {
            GameEventManager.SendBoost(true);
            canCollide = false;
            for (int i = 0; i < spritesStart.Length; i++)
            {
                for(int j = 0; j < spritesToAnimate.Length; j++)
                {
                    spritesToAnimate[j].spriteName = spritesStart[i].nameOfSprite;
                }
                yield return new WaitForSeconds(spritesStart[i].showingTime);
            }

            speed = roadMoving.speed;
            roadMoving.speed = speedQ * speed;

            for (int k = 0; k < timeCount; k++)
            {
                for (int i = 0; i < sprites.Length; i++)
                {
                    for (int j = 0; j < spritesToAnimate.Length; j++)
                    {
                        spritesToAnimate[j].spriteName = sprites[i].nameOfSprite;
                    }
                    yield return new WaitForSeconds(sprites[i].showingTime);
                }
            }


            for (int j = 0; j < spritesToAnimate.Length; j++)
            {
                spritesToAnimate[j].spriteName = string.Empty;
            }
            canCollide = true;

            if (!gameOver)
            {
                roadMoving.speed = speed;
            }
            GameEventManager.SendBoost(false);


            yield return null;
        }

    }

    #region Anim Rude

    /// <summary>
    /// Each segment lasts 0.05 s (0.5 / 10). Height goes to 50 at once; the three later height
    /// tweens all share the 0.375 s delay. Tilt steps to 7, 5, -2, -7 and 0 degrees at 0, 0.1, 0.2,
    /// 0.3 and 0.4 s.
    /// </summary>
    void Jump()
    {
        float tweenTime = 0.5f;
        float moveHeight = 100.0f;
        if(!LeanTween.isTweening(car.gameObject))
        {
            LeanTween.cancel(car.gameObject);

            LeanTween.moveLocalY(car.gameObject, moveHeight / 2, tweenTime / 10);
            LeanTween.moveLocalY(car.gameObject, moveHeight, tweenTime / 10).setDelay(tweenTime * 3/ 4);
            LeanTween.moveLocalY(car.gameObject, moveHeight / 3, tweenTime / 10).setDelay(tweenTime * 3/ 4);
            LeanTween.moveLocalY(car.gameObject, 0, tweenTime / 10).setDelay(tweenTime * 3/ 4);

            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, 7.0f), tweenTime / 10);
            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, 5.0f), tweenTime / 10).setDelay(tweenTime * 1/ 5);
            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, -2.0f), tweenTime / 10).setDelay(tweenTime * 2/ 5);
            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, -7.0f), tweenTime / 10).setDelay(tweenTime * 3/ 5);
            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, 0.0f), tweenTime / 10).setDelay(tweenTime * 4/ 5);
        }

    }

    /// <summary>
    /// Height dips to -10 in 0.04 s, and the next three height tweens all start at 0.3 s. Tilt
    /// moves to -4, 4 and 0 degrees over about 0.133 s each.
    /// </summary>
    void Fall()
    {
        float tweenTime = 0.4f;
        float moveHeight = -10.0f;
        if(!LeanTween.isTweening(car.gameObject))
        {
            LeanTween.cancel(car.gameObject);

            LeanTween.moveLocalY(car.gameObject, moveHeight, tweenTime / 10);
            LeanTween.moveLocalY(car.gameObject, 0.0f, tweenTime / 10).setDelay(tweenTime * 3/ 4);
            LeanTween.moveLocalY(car.gameObject, moveHeight, tweenTime / 10).setDelay(tweenTime * 3/ 4);
            LeanTween.moveLocalY(car.gameObject, 0.0f, tweenTime / 10).setDelay(tweenTime * 3/ 4);

            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, -4.0f), tweenTime / 3);
            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, 4.0f), tweenTime / 3).setDelay(tweenTime * 1/3);
            LeanTween.rotateLocal(car.gameObject, new Vector3(0.0f, 0.0f, 0.0f), tweenTime / 3).setDelay(tweenTime * 2/3);
            Debug.Log("Fall");
        }

    }

    #endregion
}
