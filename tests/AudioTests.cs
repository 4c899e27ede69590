/// <summary>
/// Checks that the sound settings drive the audio sources and survive a reload. The sliders set the
/// music and sound volumes and save them as musicVolume and soundVolume. The mute buttons drop the
/// volumes to 0 with the off sprites, and a second press brings back 0.2 and 0.8. Across a restart
/// a muted music slider stays at 0, and unmuting then gives 0.5 rather than 0.2. The music object
/// stays the same instance through a restart and fades to the season's track within 4 s. The winter
/// player moves to its second clip after 30 s and back 20 s later.
/// </summary>
public class AudioTests : GameTest
{
    [Fact]
    public void SlidersDriveTheSourcesAndButtonsMuteAndRestore()
    {
        Play();
        UISlider music = Get<UISlider>("MusicSlider");
        UISlider sound = Get<UISlider>("SoundSlider");
        Assert.Equal(0.5f, music.value);
        Assert.Equal(0.5f, sound.value);
        Assert.Equal(0.5f, Get<AudioSource>("Music").volume);

        Run("slide MusicSlider 0.2", "slide SoundSlider 0.8", "wait 0.05");
        Assert.Equal(0.2f, Get<AudioSource>("Music").volume);
        Assert.Equal(0.8f, Get<AudioSource>("Sound").volume);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("musicVolume"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("soundVolume"));

        Run("click MusicButton", "call SendSoundButClick", "wait 0.05");
        Assert.Equal(0f, music.value);
        Assert.Equal(0f, Get<AudioSource>("Sound").volume);
        Assert.Equal("ntrl_music_off", Get<UISprite>("MusicButton").spriteName);
        Assert.Equal("ntrl_sound_off", Get<UISprite>("SoundButton").spriteName);
        Run("click MusicButton", "call SendSoundButClick", "wait 0.05");
        Assert.Equal(0.2f, music.value);
        Assert.Equal(0.8f, sound.value);
        Assert.Equal("ntrl_music", Get<UISprite>("MusicButton").spriteName);

        Run("click MusicButton", "click RestartButton");
        Assert.Equal(0f, Get<UISlider>("MusicSlider").value);
        Assert.Equal(0.8f, Get<UISlider>("SoundSlider").value);
        Run("click MusicButton");
        Assert.Equal(0.5f, Get<UISlider>("MusicSlider").value);
    }

    [Fact]
    public void MusicFadesToTheSeasonAndOutlivesALoad()
    {
        Play();
        MusicOperator music = Get<MusicOperator>("Music");
        Run("call SendSeason Winter", "wait 4");
        Assert.InRange(Get<AudioSource>("WinterMusic").volume, 0.45f, 0.5f);
        Assert.InRange(Get<AudioSource>("MenuMusic").volume, 0f, 0.05f);

        Run("click RestartButton", "wait 0.1");
        Assert.Same(music, MusicOperator.Instance);
        Assert.True(music == Get<MusicOperator>("Music"));
        Assert.InRange(Get<AudioSource>("WinterMusic").volume, 0.45f, 0.5f);
    }

    [Fact]
    public void SeasonPlayersCycleTheirClips()
    {
        Play();
        AudioSource winter = Get<AudioSource>("WinterMusic");
        Assert.Equal("winter_1", winter.clip.name);
        Host.Run(30.1f);
        Assert.Equal("winter_2", winter.clip.name);
        Host.Run(20f);
        Assert.Equal("winter_1", winter.clip.name);
    }
}
