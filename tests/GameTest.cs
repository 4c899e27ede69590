/*
 * Wraps the host in small helpers. Play loads a scene and runs one frame, and Run hands command
 * strings to Commands. Find, Get and Part look objects up by name, and Lines drains the captured
 * console text.
 */
using System;
using System.IO;
/// <summary>
/// Each test plays the example's scenes on a cleared engine, with the console's lines kept, and
/// fails on any exception that a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        // The selected car, the season and the store controller are static and outlive a scene, so
        // they are put back by hand and each test starts from the same choices.
        Host.Reset();
        CarSelector.selected = Cars.Blue;
        SeasonSelector.selectedSeason = Season.Menu;
        Purchaser.m_Controller = null;
        Console.SetOut(output);
        Scenes.Register();
    }

    public void Dispose()
    {
        // The console is given back before the error check, so a failing check does not leave
        // later output captured.
        Console.SetOut(console);
        Assert.Empty(Host.errors);
        Host.Reset();
    }

    protected static void Play(string scene = "game")
    {
        Host.Load(scene);
        Host.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    protected static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    protected static Transform Part(string car, string child)
    {
        return Find(car).transform.Find(child);
    }

    protected static RoadMoving Road
    {
        get { return Get<RoadMoving>("Road"); }
    }

    protected string Lines()
    {
        // Returns the text logged since the previous call and empties the buffer, so each call
        // sees only new lines.
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }
}
