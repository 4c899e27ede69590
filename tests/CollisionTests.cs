/*
 * Drives obstacle hits through the host's "hit" command. It checks what each obstacle does to the
 * road speed, the car's parts and sprites, the logged sounds and the name panel. Handlers for
 * GameEventManager's static events are added inside try and removed in finally, so they never stay
 * attached past the test, even when it fails. Road speed is often set by hand first, so that a
 * change, or its absence, can be read exactly.
 */
using System.Collections.Generic;

public class CollisionTests : GameTest
{
    [Fact]
    public void CrashEndsTheGameAndShowsTheNamePanelOnce()
    {
        Play();
        UIPanel namePanel = Get<UIPanel>("EnterName");
        // Reading the lines here empties the captured output, so the check below sees only what
        // the crash logged.
        Lines();
        Run("hit block_pit");
        Assert.Contains("Audio: pit at volume 0.25", Lines());
        Assert.Equal(0f, Road.speed);
        Assert.False(Part("Blue", "Collider").GetComponent<Collider>().enabled);
        Assert.Equal(Vector3.zero, Part("Blue", "WheelL").localScale);
        Assert.False(Part("Blue", "Body").gameObject.activeSelf);
        UISprite pit = Part("Blue", "Pit").GetComponent<UISprite>();
        Assert.Equal("blue_pit_crush1", pit.spriteName);
        // 0.45 s after the crash the pit frames have moved from crush1 to crush3 and the smoke has
        // risen to 0.1.
        Host.Run(0.45f);
        Assert.Equal("blue_pit_crush3", pit.spriteName);
        Assert.Equal(new Vector3(0f, 0.1f, 0f), Part("Blue", "Smoke").localPosition);
        Host.Run(0.5f);
        Assert.Equal("smoke4", Part("Blue", "Smoke").GetComponent<UISprite>().spriteName);

        Run("hit block_stone");
        // A second hit after the crash logs no sound for it.
        Assert.DoesNotContain("stone", Lines());
        // Speed is set by hand here. Reading 0 after 1.1 s then shows the game stopped the road
        // again as the name panel came up.
        Road.speed = 2.5f;
        Assert.Equal(0f, namePanel.alpha);
        Host.Run(1.1f);
        Assert.Equal(0f, Road.speed);
        Assert.Equal(1f, namePanel.alpha);
        Run("call SendConfirmNameBut");
        Assert.Equal(0f, namePanel.alpha);

        int confirmed = 0;
        GameEventManager.Alert confirm = () => confirmed++;
        GameEventManager.confirmNameBut += confirm;
        try
        {
            // After a restart, a new crash leaves the panel hidden 2.1 s later while
            // confirmNameBut fires exactly once.
            Run("click RestartButton", "hit block_timber", "wait 2.1");
        }
        finally
        {
            GameEventManager.confirmNameBut -= confirm;
        }
        Assert.Equal(0f, Get<UIPanel>("EnterName").alpha);
        Assert.Equal(1, confirmed);
    }

    [Fact]
    public void LightObstacleSlowsDamagesFlashesAndJumps()
    {
        Play();
        var health = new List<float>();
        GameEventManager.FloatDelegate add = health.Add;
        GameEventManager.changeHealth += add;
        try
        {
            Run("hit block_speedbump");
        }
        finally
        {
            GameEventManager.changeHealth -= add;
        }
        // One speed bump lowers the speed to 7.06, sends a single health change of -3, tints the
        // body, and lifts and tilts the car. A second later the car is level again.
        Assert.Equal(7.06f, Road.speed, 3);
        Assert.Equal(new[] { -3f }, health);
        Assert.True(Part("Blue", "Body").GetComponent<UISprite>().color.g < 1f);
        Transform car = Find("Blue").transform;
        Assert.True(car.localPosition.y > 0f);
        Assert.NotEqual(0f, car.localEulerAngles.z);
        Host.Run(1f);
        Assert.Equal(0f, car.localPosition.y);
        // localEulerAngles reads in 0 to 360, so a level car can show just under 360 instead of
        // just over 0.
        Assert.True(car.localEulerAngles.z < 0.01f || car.localEulerAngles.z > 359.99f);
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Part("Blue", "Body").GetComponent<UISprite>().color);

        Run("hit block_water_big");
        Assert.True(car.localPosition.y < 0f);
    }

    [Fact]
    public void SpeedLimitsAndTweensGateTheLightObstacles()
    {
        Play();
        Road.speed = 8f;
        // At 8 the cone leaves the speed as it is, and at 49 the nitro adds nothing, so neither
        // obstacle changes the speed at these values.
        Run("hit block_cone");
        Assert.Equal(8f, Road.speed);
        Road.speed = 49f;
        Run("hit boost_nos");
        Assert.Equal(49f, Road.speed);

        Road.speed = 12f;
        // Hitting a stone while the car turns brings 12 down to between 9 and 9.2 within 0.1 s,
        // but gives no jump: the car stays at height 0.
        Run("key left", "hit block_stone", "wait 0.1");
        Assert.InRange(Road.speed, 9f, 9.2f);
        Assert.Equal(0f, Find("Blue").transform.localPosition.y);
    }

    [Fact]
    public void BoostAddsThenMultipliesAndRestoresTheSpeed()
    {
        Play();
        Road.speed = 20f;
        Run("hit boost_jet");
        // The jet first adds 3 (20 to 23), then after 0.25 s multiplies by 1.5 (23 to 34.5). When
        // it ends 3 s later, the speed is back at about the 23 it had before the multiply.
        Assert.Equal(23f, Road.speed, 3);
        Host.Run(0.25f);
        Assert.InRange(Road.speed, 34.5f, 34.6f);
        Assert.StartsWith("jet", Part("Blue", "Jet1").GetComponent<UISprite>().spriteName);

        // A turn during the boost leaves the body on its plain sprite with the wheels shown. A
        // nitro hit then adds about 2 within 0.3 s.
        Run("key left");
        Assert.Equal("blue", Part("Blue", "Body").GetComponent<UISprite>().spriteName);
        Assert.Equal(Vector3.one, Part("Blue", "WheelL").localScale);
        float speed = Road.speed;
        Run("hit boost_nos", "wait 0.3");
        Assert.InRange(Road.speed, speed + 2f, speed + 2.1f);

        Host.Run(3f);
        Assert.Equal("", Part("Blue", "Jet1").GetComponent<UISprite>().spriteName);
        Assert.InRange(Road.speed, 23f, 23.1f);
    }

    [Fact]
    public void DamageSpritesFollowTheHealthStatus()
    {
        Play();
        UISprite body = Part("Blue", "Body").GetComponent<UISprite>();
        // Each status sets the body sprite directly: Good gives crush1, Mid crush2, Bad crush3 and
        // VeryGood the plain one. A turn shows the damaged turn sprite until the 0.3 s move ends.
        GameEventManager.SendHealthStatus(HealthStatus.Good);
        Assert.Equal("blue_crush1", body.spriteName);
        GameEventManager.SendHealthStatus(HealthStatus.Mid);
        Assert.Equal("blue_crush2", body.spriteName);
        GameEventManager.SendHealthStatus(HealthStatus.Bad);
        Assert.Equal("blue_crush3", body.spriteName);
        Run("key left");
        Assert.Equal("blue_crush_turn_l", body.spriteName);
        Run("wait 0.3");
        Assert.Equal("blue_crush3", body.spriteName);
        GameEventManager.SendHealthStatus(HealthStatus.VeryGood);
        Assert.Equal("blue", body.spriteName);
    }
}
