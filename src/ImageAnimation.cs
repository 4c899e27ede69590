/*
 * Plays a frame-by-frame sprite animation chosen by the selected season, with separate frame lists
 * and timing options per season. Start reads the season once and starts a single coroutine. Each
 * frame shows for its own time, but the first frame may instead wait a random time between a
 * per-season minimum and maximum.
 */
using UnityEngine;
using System.Collections;

public class ImageAnimation : MonoBehaviour
{
    [Header("----------WINTER----------")]
    public SpriteProperties[] winterSprites;

    public bool winterLoop = true;
    public bool randomizeFirstFrameTimeWinter = true;
    public float randomizeFirstFrameTimeMinWinter = 1f;
    public float randomizeFirstFrameTimeMaxWinter = 2f;

    [Header("----------SUMMER----------")]
    public SpriteProperties[] summerSprites;

    public bool summerLoop = true;
    public bool randomizeFirstFrameTimeSummer = true;
    public float randomizeFirstFrameTimeMinSummer = 1f;
    public float randomizeFirstFrameTimeMaxSummer = 2f;

    [Header("----------AUTUMN----------")]
    public SpriteProperties[] autumnSprites;

    public bool autumnLoop = true;
    public bool randomizeFirstFrameTimeAutumn = true;
    public float randomizeFirstFrameTimeMinAutumn = 1f;
    public float randomizeFirstFrameTimeMaxAutumn = 2f;

    UISprite sprite;

    void Start ()
    {
        sprite = GetComponent<UISprite>();
        SetSeason(SeasonSelector.selectedSeason);
	}

    void SetSeason(Season season)
    {
        // A season outside these three cases starts no animation and leaves the sprite as it is.
        switch (season)
        {
            case Season.Winter:
                StartCoroutine(MyUpdate(winterSprites, winterLoop, randomizeFirstFrameTimeWinter, randomizeFirstFrameTimeMinWinter, randomizeFirstFrameTimeMaxWinter));
                break;
            case Season.Summer:
                StartCoroutine(MyUpdate(summerSprites, summerLoop, randomizeFirstFrameTimeSummer, randomizeFirstFrameTimeMinSummer, randomizeFirstFrameTimeMaxSummer));
                break;
            case Season.Autumn:
                StartCoroutine(MyUpdate(autumnSprites, autumnLoop, randomizeFirstFrameTimeAutumn, randomizeFirstFrameTimeMinAutumn, randomizeFirstFrameTimeMaxAutumn));
                break;
        }
    }

    IEnumerator MyUpdate(SpriteProperties[] spriteProps, bool loop, bool randomizeFirstFrameTime, float timeMin, float timeMax)
    {
        do
        {
            for (int i = 0; i < spriteProps.Length; i++)
            {
                sprite.spriteName = spriteProps[i].nameOfSprite;
                // Example: with randomizing on and the defaults 1 and 2, frame 0 shows for a
                // random 1 to 2 seconds each cycle, while later frames use their showingTime.
                yield return new WaitForSeconds((i == 0) && randomizeFirstFrameTime ? Randomize(timeMin, timeMax) : spriteProps[i].showingTime);
            }
            // This extra frame wait stops a looping empty frame list from spinning without ever
            // yielding.
            yield return null;
        } while (loop);
    }

    float Randomize(float min, float max)
    {
        return Random.Range(min, max);
    }
}
