/*
 * Exercises the road scene through the GameTest harness: Play and Host.Run or Host.Frame advance
 * simulated time, Run feeds script commands, and Find with Host.Children reaches scene objects.
 * Tests that subscribe to static GameEventManager events unsubscribe in finally, so later tests do
 * not receive them.
 */
using System.Collections.Generic;
using System.Linq;

public class RoadTests : GameTest
{
    [Fact]
    public void SpeedTicksUpFromBaseSpeedAndSlowsPastMaxSpeed()
    {
        Play();
        // In one second speed grows by 0.6 here, but only by 0.1 once set to 20, and not at all at
        // 50.5.
        Assert.Equal(10.06f, Road.speed, 3);
        Host.Run(1f);
        Assert.Equal(10.66f, Road.speed, 3);
        Road.speed = 20f;
        Host.Run(1f);
        Assert.Equal(20.1f, Road.speed, 3);
        Road.speed = 50.5f;
        Host.Run(0.5f);
        Assert.Equal(50.5f, Road.speed);
    }

    [Fact]
    public void ScoreRisesOnlyAfterTheStartButton()
    {
        Play();
        var scores = new List<int>();
        GameEventManager.IntDelegate add = scores.Add;
        GameEventManager.upScore += add;
        try
        {
            Host.Run(1f);
            // Nothing is scored before the start command; afterwards one second yields ten events,
            // rising from 10 to 11.
            Assert.Empty(scores);
            Run("call SendStartGameButClick");
            Host.Run(1f);
            Assert.Equal(10, scores.Count);
            Assert.Equal(10, scores[0]);
            Assert.Equal(11, scores[9]);
        }
        finally
        {
            GameEventManager.upScore -= add;
        }
    }

    [Fact]
    public void TimerSendsTheDifficultySchedule()
    {
        Play();
        var levels = new List<int>();
        GameEventManager.IntDelegate add = levels.Add;
        GameEventManager.gameDifficulty += add;
        try
        {
            Run("call SendStartGameButClick", "wait 4.5", "call SendStartGameButClick");
            Host.Run(101f);
        }
        finally
        {
            GameEventManager.gameDifficulty -= add;
        }
        // Five leading 3s, then one entry per second: below 20 it is 3, otherwise the table is
        // indexed by time / 10 - 2, so time 35 gives index 1 and level 3, and 89 gives index 6 and
        // level 5.
        var expected = new List<int> { 3, 3, 3, 3, 3 };
        for (int time = 1; time < 90; time++)
        {
            expected.Add(time < 20 ? 3 : new[] { 4, 3, 4, 3, 5, 4, 5 }[time / 10 - 2]);
        }
        expected.Add(4);
        expected.Add(5);
        Assert.Equal(expected, levels);
    }

    static Transform[] Pooled()
    {
        // The order matters because the recycle test compares each index across frames.
        return Host.Children(Find("LeftPool").transform).Concat(Host.Children(Find("RightPool").transform)).ToArray();
    }

    [Fact]
    public void RoadsideObjectsAreReleasedScrolledToTheEndAndRecycled()
    {
        Play();
        Host.Frame();
        Transform[] objects = Pooled();
        Assert.Equal(60, objects.Length);
        Assert.Equal(56, objects.Count(o => o.position.y == 1.2f));

        float[] last = objects.Select(o => o.position.y).ToArray();
        bool recycled = false;
        for (int frame = 0; frame < 600 && !recycled; frame++)
        {
            Host.Frame();
            for (int i = 0; i < objects.Length; i++)
            {
                float y = objects[i].position.y;
                Assert.InRange(y, -1.2001f, 1.2001f);
                // A rise of more than 1 that lands exactly on 1.2 means the object went back to
                // its start.
                recycled |= y > last[i] + 1f && y == 1.2f;
                last[i] = y;
            }
        }
        Assert.True(recycled);
    }

    [Fact]
    public void NoRoadsideObjectIsReleasedWhileTheRoadStands()
    {
        Host.Load("game");
        GameEventManager.SendPauseButClick();
        Road.speed = 0f;
        Host.Run(3f);
        // Without Play, paused and at zero speed, every object must stay at 1.2.
        Assert.All(Pooled(), o => Assert.Equal(1.2f, o.position.y, 4));
    }
}
