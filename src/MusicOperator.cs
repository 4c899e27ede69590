/*
 * Fades a set of AudioSources toward per-source target volumes, and one instance persists across
 * scene loads. With several sources, a coroutine picks the current season's source once per
 * second. Update eases each source toward its target, scaled by this object's own AudioSource
 * volume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicOperator : MonoBehaviour
{
    public AudioSource[] au;
    private AudioSource source;
    private float[] volume = new float[3];
    private float maxVolume = 1;

    private static MusicOperator instance = null;
    public static MusicOperator Instance
    {
        get
        {
            // Finds the scene's instance on first use and returns null if there is none; Awake
            // destroys any extra copy.
            if (instance == null)
            {
                instance = (MusicOperator)FindObjectOfType(typeof(MusicOperator));
            }
            return instance;
        }
    }

    void Awake()
    {
        if (Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    // Use this for initialization
    void Start () 
    {
        source = GetComponent<AudioSource>();
        volume = new float[au.Length];
        for (int i = 0; i < volume.Length; i++)
        {
            volume[i] = 0;
        }
        // A single source starts from silence at a random point in its clip. Its target stays at
        // 1, the initial maxVolume, because Update has not run yet.
        if (au.Length < 2)
        {
            au[0].time = UnityEngine.Random.Range(0, au[0].clip.length);
            au[0].volume = 0;
            au[0].Play();
            volume[0] = maxVolume;
        }
        else
        {
            StartCoroutine(CheckRelations());
        }
	}

    IEnumerator CheckRelations()
    {
        while (true)
        {
            SetMusicStyle(GetSeasonId());
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Menu, Winter, Summer and Autumn map to 0 through 3, and any other season maps to 0. An index
    /// past the end of au leaves every target at 0.
    /// </summary>
    int GetSeasonId()
    {
        int id = 0;
        switch (SeasonSelector.selectedSeason)
        { 
            case Season.Menu:
                id = 0; break;
            case Season.Winter:
                id = 1; break;
            case Season.Summer:
                id = 2; break;
            case Season.Autumn:
                id = 3; break;
        }
        return id;
    }

    void SetMusicStyle(int styleType)
    {
        for (int i = 0; i < volume.Length; i++)
        {
            if (i == styleType)
            {
                volume[i] = maxVolume;
            }
            else
            {
                volume[i] = 0;
            }
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
        maxVolume = source.volume;
        for (int i = 0; i < au.Length; i++)
        {
            // With a factor of 2 * deltaTime, about 86% of the gap to the target closes in one
            // second, whatever the frame rate.
            au[i].volume = Mathf.Lerp(au[i].volume, volume[i], 2 * Time.deltaTime);
        }
	}
}
