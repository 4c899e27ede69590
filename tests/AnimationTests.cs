/*
 * Checks that looping menu and race animations reach set values as the host advances simulated
 * frames. It covers menu sprites and transforms, the car body and wheel frames, obstacle frames
 * after a hit, and the cycle of camera render textures. Each test starts the game scene with Play,
 * then moves time on with Host.Run for a span of seconds or Host.Frame for one frame, and reads
 * the animated values straight from the scene's objects.
 */
using System.Collections.Generic;

public class AnimationTests : GameTest
{
    [Fact]
    public void MenuAnimationsStepThroughTheirValues()
    {
        Play();
        Transform cup = Find("Cup").transform;
        Transform playButton = Find("PlayButton").transform;
        Transform light = Find("Light").transform;
        UISprite spinner = Get<UISprite>("WaitSpinner");
        Assert.Equal(1.1f, cup.localScale.x);
        Assert.Equal(0.02f, playButton.localPosition.y);
        Assert.Equal(350f, light.localEulerAngles.z, 3);
        Assert.Equal("loader1", spinner.spriteName);

        // After 0.2 s each menu value is at its other end: the cup grows from 1.1 to 1.2, the
        // button drops from 0.02 to 0 and the light turns from 350 to 340 degrees. 0.4 s later the
        // cup is back at 1.
        Host.Run(0.2f);
        Assert.Equal(1.2f, cup.localScale.x);
        Assert.Equal(0f, playButton.localPosition.y);
        Assert.Equal(340f, light.localEulerAngles.z, 3);
        Host.Run(0.4f);
        Assert.Equal(1f, cup.localScale.x);
        // By 1.0 s the light has reached 300 degrees and the spinner its eleventh frame. At 1.2 s
        // both are back at their start, and one more 0.1 s moves the spinner on by one frame.
        Host.Run(0.4f);
        Assert.Equal(300f, light.localEulerAngles.z, 3);
        Assert.Equal("loader11", spinner.spriteName);
        Host.Run(0.2f);
        Assert.Equal(350f, light.localEulerAngles.z, 3);
        Assert.Equal("loader1", spinner.spriteName);
        Host.Run(0.1f);
        Assert.Equal("loader2", spinner.spriteName);
    }

    /// <summary>
    /// Runs seconds times 60 single frames and counts those after which the sprite's name differs
    /// from before. One second is 60 frames, so 25 to 35 changes means a new wheel frame about
    /// every second frame.
    /// </summary>
    static int Changes(UISprite sprite, float seconds)
    {
        int changes = 0;
        for (int i = (int)(seconds * 60); i > 0; i--)
        {
            string last = sprite.spriteName;
            Host.Frame();
            if (sprite.spriteName != last) changes++;
        }
        return changes;
    }

    [Fact]
    public void CarPartsMoveAndWheelsTurnFasterWithSpeed()
    {
        Play();
        Transform body = Part("Blue", "Body");
        var heights = new SortedSet<float>();
        // Collects the body's height over 12 frames. The set holding only -1 and 1 shows the body
        // jumps between two heights with nothing in between.
        for (int i = 0; i < 12; i++)
        {
            heights.Add(body.localPosition.y);
            Host.Frame();
        }
        Assert.Equal(new[] { -1f, 1f }, heights);

        UISprite wheel = Part("Blue", "WheelL").GetComponent<UISprite>();
        Assert.InRange(Changes(wheel, 1f), 25, 35);
        // Pausing and waiting 0.2 s stops the road, so over the next second the wheel frame
        // changes only one to three times.
        Run("click PauseButton", "wait 0.2");
        Assert.InRange(Changes(wheel, 1f), 1, 3);
    }

    [Fact]
    public void ObstacleFramesPlayOnAHitOrStopOnIt()
    {
        Play();
        Host.Frame();
        UISprite water = Get<UISprite>("block_water_big");
        UISprite jet = Get<UISprite>("boost_jet");
        Assert.Equal("block_water_big", water.spriteName);
        Assert.StartsWith("boost_jet_", jet.spriteName);

        // A hit starts the water frames at _1 and moves them to _3 within a second. Meanwhile the
        // jet's sprite is cleared and stays empty.
        Run("hit block_water_big", "hit boost_jet");
        Assert.Equal("block_water_big_1", water.spriteName);
        Assert.Equal("", jet.spriteName);
        Host.Run(1f);
        Assert.Equal("block_water_big_3", water.spriteName);
        Assert.Equal("", jet.spriteName);
    }

    [Fact]
    public void CamerasRenderInCyclesAndFollowTheViewportCorners()
    {
        Play();
        Camera main = Get<Camera>("MainCamera");
        Assert.NotNull(main.targetTexture);
        Assert.Same(main.targetTexture, RenderTexture.active);
        RenderTexture first = main.targetTexture;
        Host.Run(0.1f);
        Assert.Null(main.targetTexture);
        Host.Run(0.2f);
        Assert.NotNull(main.targetTexture);
        // The overloaded == treats a destroyed object as null, so this shows the first render
        // texture was destroyed by the time the camera took a new one.
        Assert.True(first == null);

        Camera view = Get<Camera>("ViewportCamera");
        // The rect spans 0.359375 to 0.640625 across and 0.25 to 0.75 up, so it is centred on the
        // screen. On 1280 by 720 that is 360 by 360 pixels.
        Assert.Equal(new Rect(0.359375f, 0.25f, 0.28125f, 0.5f), view.rect);
        Assert.Equal(0.5f, view.orthographicSize);
        Assert.True(view.enabled);
        // Deactivating one corner marker disables the viewport camera by the next frame.
        Find("ViewTopLeft").SetActive(false);
        Host.Frame();
        Assert.False(view.enabled);
    }
}
