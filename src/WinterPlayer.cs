/*
 * Cycles through the clips array on this object's AudioSource: it checks each frame and plays the
 * next clip, wrapping to the first, once playback stops.
 */
using UnityEngine;

public class WinterPlayer : MonoBehaviour 
{
    private AudioSource au;
    public AudioClip[] clips = new AudioClip[2];
    private int i;
	
	// Use this for initialization
	void Start () 
    {
        au = GetComponent<AudioSource>();
        i = 0;
        Play(i);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!au.isPlaying)
        {
            i = i < clips.Length - 1 ? i+1 : 0;
            Play(i);
        }
	}

    void Play(int n)
    {
        au.clip = clips[n];
        au.Play();
    }
}
