/*
 * Plays one-shot sound effects for boosters, obstacles and car turns on request, reached through
 * the static instance set in Start. Each public method creates a temporary GameObject with its own
 * AudioSource and scales its volume from this object's AudioSource. It then plays the clip once
 * and destroys the object two seconds later. The turn sound comes from the SoundClipProperties of
 * the car chosen in CarSelector at Start.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundPlay : MonoBehaviour 
{
    /// <summary>
    /// The headers only group these clips in the Inspector; each clip is played by the method of
    /// the same name below.
    /// </summary>
    [Header("BOOSTERS:")]
    public AudioClip nitroStart;
    public AudioClip nitroLoop;
    public AudioClip jetStart;
    public AudioClip jetLoop;
    public AudioClip gasoline;

    [Header("HARD BLOCKS:")]
    public AudioClip pit;
    public AudioClip roadblock;
    public AudioClip timber;

    [Header("LIGHT BLOCKS:")]
    public AudioClip speedbump;
    public AudioClip stone;
    public AudioClip cone;
    public AudioClip gravel;
    public AudioClip plashBig;
    public AudioClip plashSmall;
    public AudioClip stand;

    /// <summary>
    /// Per-car clip sets; SetCar copies one of these references into scp.
    /// </summary>
    public SoundClipProperties blueCar;
    public SoundClipProperties greenCar;
    public SoundClipProperties redCar;
    public SoundClipProperties yellowCar;

    /// <summary>
    /// Assigned in Start, so it stays null until the first SoundPlay has started.
    /// </summary>
    public static SoundPlay instance;

    private AudioSource au;
    private SoundClipProperties scp;

	// Use this for initialization
	void Start () 
    {
        au = GetComponent<AudioSource>();
        instance = this;
        SetCar(CarSelector.selected);
	}

    /// <summary>
    /// Only the four listed cars assign scp; any other Cars value leaves scp as it was, which is
    /// null if it was never set.
    /// </summary>
    void SetCar(Cars car)
    {
        switch (car)
        { 
            case Cars.Blue:
                scp = blueCar;
                break;
            case Cars.Green:
                scp = greenCar;
                break;
            case Cars.Red:
                scp = redCar;
                break;
            case Cars.Yellow:
                scp = yellowCar;
                break;
        }
    }

    /// <summary>
    /// Turn plays at one tenth of the base volume and the other effects at half, so with au.volume
    /// at 0.8 this gives 0.08 here and 0.4 elsewhere.
    /// </summary>
    public void Turn()
    {
        // The local name hides the inherited gameObject property, so only the temporary object is
        // destroyed, not this one.
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.1f) * au.volume;
        source.PlayOneShot(scp.turn);
        // Destroying the temporary object after 2 seconds also removes its AudioSource, so any
        // clip longer than that is cut off.
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void NitroStart()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(nitroStart);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    /// <summary>
    /// Each loop clip still plays only once per call; repeating it is up to the caller.
    /// </summary>
    public void NitroLoop()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(nitroLoop);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void JetStart()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(jetStart);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void JetLoop()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(jetLoop);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void Gasoline()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(gasoline);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    /// <summary>
    /// Obstacle sounds use the same temporary-source pattern. The new object sits at the origin,
    /// but a default AudioSource plays in 2D, so its position does not change what is heard.
    /// </summary>
    public void Pit()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(pit);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void Roadblock()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(roadblock);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void Timber()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(timber);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void Speedbump()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(speedbump);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void Stone()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(stone);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void Cone()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(cone);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void Gravel()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(gravel);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void PlashBig()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(plashBig);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    public void PlashSmall()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(plashSmall);
        GameObject.DestroyObject(gameObject, 2.0f);
    }

    /// <summary>
    /// Each call makes its own source, so overlapping calls play at the same time rather than
    /// replacing each other.
    /// </summary>
    public void Stand()
    {
        GameObject gameObject = new GameObject();
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = (0.5f) * au.volume;
        source.PlayOneShot(stand);
        GameObject.DestroyObject(gameObject, 2.0f);
    }
}
