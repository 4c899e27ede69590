/// <summary>
/// Checks steering and pause controls through touch buttons, arrow keys and the game's static
/// events. A left press moves the car to lane 2 and shows the turn sprite with the wheels hidden.
/// It also lowers the sprite depths from 40 to 30 and 31 and logs the turn sound, and releasing
/// brings back the plain sprite and wheels. Lane 2 ends at x 0.2 and lane 0 at -0.6, so lanes lie
/// 0.4 apart, and a key pressed while the car still moves is ignored. The side buttons fade only on
/// the tenth press. Pausing zeroes the road speed until resume restores it exactly, and a restart
/// destroys the old road and reloads level 1 at about speed 10.
/// </summary>
public class ControlsTests : GameTest
{
    [Fact]
    public void TouchButtonTurnsTheCarIntoTheNextLane()
    {
        Play();
        Transform car = Find("Blue").transform;
        UISprite body = Part("Blue", "Body").GetComponent<UISprite>();
        Transform wheel = Part("Blue", "WheelL");
        Assert.Equal(40, body.depth);
        Lines();

        Find("LeftButton").SendMessage("OnPress", true);
        Assert.Equal(2, car.GetComponent<CarMover>().currentTrafficLineElementId);
        Assert.Equal("blue_turn_l", body.spriteName);
        Assert.Equal(Vector3.zero, wheel.localScale);
        Assert.Equal(30, body.depth);
        Assert.Equal(31, wheel.GetComponent<UISprite>().depth);
        Assert.Contains("Audio: turn_blue at volume 0.05", Lines());
        Host.Run(0.125f);
        Assert.InRange(car.position.x, 0.25f, 0.55f);

        Host.Run(0.2f);
        Find("LeftButton").SendMessage("OnPress", false);
        Assert.Equal(0.2f, car.position.x, 4);
        Assert.Equal("blue", body.spriteName);
        Assert.Equal(Vector3.one, wheel.localScale);
    }

    [Fact]
    public void ArrowKeysStopAtTheEdgesAndWaitForTheMoveToEnd()
    {
        Play();
        CarMover mover = Get<CarMover>("Blue");
        Run("key right");
        Assert.Equal(3, mover.currentTrafficLineElementId);
        Run("key left", "key left");
        Assert.Equal(2, mover.currentTrafficLineElementId);
        Run("wait 0.3", "key left", "wait 0.3", "key left", "wait 0.3", "key left", "wait 0.3");
        Assert.Equal(0, mover.currentTrafficLineElementId);
        Assert.Equal(-0.6f, mover.transform.position.x, 4);
    }

    [Fact]
    public void ButtonsFadeOnTheTenthPressOnly()
    {
        Play();
        UISprite left = Get<UISprite>("LeftButton");
        for (int i = 0; i < 9; i++)
        {
            GameEventManager.SendRight(true);
            GameEventManager.SendRight(false);
        }
        Host.Run(1.2f);
        Assert.Equal(1f, left.color.a);

        GameEventManager.SendRight(true);
        Host.Run(0.55f);
        Assert.InRange(left.color.a, 0.3f, 0.7f);
        Host.Run(0.6f);
        Assert.Equal(0f, left.color.a);
    }

    [Fact]
    public void PauseStopsTheRoadAndResumeRestoresItsSpeed()
    {
        Play();
        Host.Run(1f);
        float speed = Road.speed;
        Run("click PauseButton", "wait 0.2");
        Assert.Equal(1f, Get<UIPanel>("PausePanel").alpha);
        Assert.Equal(Vector3.zero, Find("PauseButton").transform.localScale);
        Assert.Equal(0f, Road.speed);

        Find("ResumeButton").SendMessage("OnClick");
        Assert.Equal(speed, Road.speed);
        Assert.Equal(0f, Get<UIPanel>("PausePanel").alpha);
        Assert.Equal(Vector3.one, Find("PauseButton").transform.localScale);
        Host.Run(0.2f);
        Assert.True(Road.speed > speed);
    }

    [Fact]
    public void RestartLoadsTheSceneAgain()
    {
        Play();
        RoadMoving road = Road;
        Host.Run(1f);
        Run("click RestartButton");
        Assert.True(road == null);
        Assert.Equal(1, Application.loadedLevel);
        Assert.InRange(Road.speed, 10f, 10.1f);
    }
}
