/*
 * Keeps music and sound volume in step between sliders, toggle buttons, AudioSources and
 * PlayerPrefs. Awake loads the saved volumes into the sliders. A per-frame coroutine then applies
 * the current values to the AudioSources, reads the sliders back, swaps the button sprites and
 * saves. The toggle handlers, reached through GameEventManager events, change the stored volume
 * and call GetSettings so the sliders pick it up, and the coroutine carries it on from there.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Inspector-set settings for one channel; currentValue is the working volume, moved between the
/// slider, the AudioSource and PlayerPrefs.
/// </summary>
[Serializable]
public class AudioProperties
{
    [Header("MAIN")]
    public AudioSource audiosource;
    public UISlider slider;

    [Header("BUTTON")]
    public UISprite button;
    public string spriteNameON;
    public string spriteNameOFF;

    [Header("READ-ONLY")]
    public float currentValue;
}

public class AudioRuler : MonoBehaviour
{
    public AudioProperties music;
    public AudioProperties sound;
    public static AudioRuler instance;

    private float musicPrevPos;
    private float soundPrevPos;

    void Awake()
    {
        instance = this;
        music.currentValue = 0;
        sound.currentValue = 0;
        GetSettings();
    }

    void Start()
    {
        // Replaces any Inspector-assigned music source with the one on the object tagged music;
        // that object must exist, or this line throws.
        music.audiosource = GameObject.FindWithTag("music").GetComponent<AudioSource>();
        StartCoroutine(MyUpdate());
    }

    void OnEnable()
    {
        GameEventManager.musicBut += SetMusicBut;
        GameEventManager.soundBut += SetSoundBut;
    }

    void OnDisable()
    {
        GameEventManager.musicBut -= SetMusicBut;
        GameEventManager.soundBut -= SetSoundBut;
    }

    /// <summary>
    /// Volumes are applied before the sliders are read, so an AudioSource trails its slider by one
    /// frame. Writing and saving the prefs every frame keeps PlayerPrefs matching the sliders.
    /// </summary>
    IEnumerator MyUpdate()
    {
        while (true)
        {
            if (sound != null)
            {
                sound.audiosource.volume = sound.currentValue;
            }

            if (music != null)
            {
                music.audiosource.volume = music.currentValue;
            }

            music.currentValue = music.slider.value;
            sound.currentValue = sound.slider.value;

            // A value of exactly 0 shows the off sprite; the inner check avoids reassigning a
            // sprite name that has not changed.
            if (sound.currentValue == 0.0f)
            {
                if (sound.button.spriteName != sound.spriteNameOFF)
                {
                    sound.button.spriteName = sound.spriteNameOFF;
                }
            }
            else
            {
                if (sound.button.spriteName != sound.spriteNameON)
                {
                    sound.button.spriteName = sound.spriteNameON;
                }
            }

            if (music.currentValue == 0.0f)
            {
                if (music.button.spriteName != music.spriteNameOFF)
                {
                    music.button.spriteName = music.spriteNameOFF;
                }
            }
            else
            {
                if (music.button.spriteName != music.spriteNameON)
                {
                    music.button.spriteName = music.spriteNameON;
                }
            }

            SetSettings();
            yield return null;
        }
    }

    /// <summary>
    /// playFirst reads 0 when the key is missing, so the first run stores 0.5 for both channels and
    /// later runs load the saved floats. Either way the sliders are set, and MyUpdate reads them
    /// back on its next pass.
    /// </summary>
    public void GetSettings()
    {
        if (PlayerPrefs.GetInt("playFirst") == 0)
        {
            sound.currentValue = 0.5f;
            music.currentValue = 0.5f;
            PlayerPrefs.SetInt("playFirst", 1);
            PlayerPrefs.SetFloat("musicVolume", sound.currentValue);
            PlayerPrefs.SetFloat("soundVolume", music.currentValue);
        }
        else
        {
            sound.currentValue = PlayerPrefs.GetFloat("soundVolume");
            music.currentValue = PlayerPrefs.GetFloat("musicVolume");
        }

        music.slider.value = music.currentValue;
        sound.slider.value = sound.currentValue;
    }

    public void SetSettings()
    {
        PlayerPrefs.SetFloat("musicVolume", music.currentValue);
        PlayerPrefs.SetFloat("soundVolume", sound.currentValue);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Muting remembers the stored volume and writes 0. Unmuting restores the remembered value, or
    /// 0.5 if nothing was remembered this session, since musicPrevPos starts at 0. Example: at 0.8,
    /// one press stores 0 and keeps 0.8, and the next press restores 0.8. GetSettings then copies
    /// the stored value into the slider.
    /// </summary>
    private void SetMusicBut()
    {
        if (PlayerPrefs.GetFloat("musicVolume") != 0.0f)
        {
            musicPrevPos = PlayerPrefs.GetFloat("musicVolume");
            // MyUpdate sets the button sprite again from the slider value on its next pass, so
            // this name lasts at most one frame.
            music.button.spriteName = "ntrl_music_off";
            PlayerPrefs.SetFloat("musicVolume", 0.0f);
            sound.currentValue = 0.0f;
            GetSettings();
        }
        else
        {
            if (musicPrevPos == 0.0f)
            {
                music.button.spriteName = "ntrl_music";
                PlayerPrefs.SetFloat("musicVolume", 0.5f);
                music.currentValue = 0.5f;
                GetSettings();
            }
            else
            {
                music.button.spriteName = "ntrl_music_off";
                PlayerPrefs.SetFloat("musicVolume", musicPrevPos);
                music.currentValue = musicPrevPos;
                GetSettings();
            }
        }
    }

    /// <summary>
    /// Same mute-and-restore cycle for the sound channel, with soundPrevPos holding the value to
    /// restore.
    /// </summary>
    private void SetSoundBut()
    {
        if (PlayerPrefs.GetFloat("soundVolume") != 0.0f)
        {
            soundPrevPos = PlayerPrefs.GetFloat("soundVolume");
            sound.button.spriteName = "ntrl_sound_off";
            PlayerPrefs.SetFloat("soundVolume", 0.0f);
            sound.currentValue = 0.0f;
            GetSettings();
        }
        else
        {
            if (soundPrevPos == 0.0f)
            {
                sound.button.spriteName = "ntrl_sound";
                PlayerPrefs.SetFloat("soundVolume", 0.5f);
                sound.currentValue = 0.5f;
                GetSettings();
            }
            else
            {
                sound.button.spriteName = "ntrl_sound_off";
                PlayerPrefs.SetFloat("soundVolume", soundPrevPos);
                sound.currentValue = soundPrevPos;
                GetSettings();
            }
        }
    }
}
