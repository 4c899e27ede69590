/// <summary>
/// Checks start-up behaviour: the loader scene grants the paid purchases and moves on to level 1,
/// unused assets are unloaded shortly after loading, saved data is cleared both by
/// AppInfo.DeleteAllData and by the clean scene, and the console script runner reports bad lines
/// while carrying on.
/// </summary>
public class StartupTests : GameTest
{
    [Fact]
    public void PaidVersionBuysTheCarsAndGoesToTheGame()
    {
        Host.Load("loader");
        // Cars 0 to 2 count as bought and car 3 does not; the switch to level 1 waits one frame,
        // after which the Loader object is gone.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { AppInfo.GetBuyCar(0), AppInfo.GetBuyCar(1), AppInfo.GetBuyCar(2), AppInfo.GetBuyCar(3) });
        Assert.Equal(1, AppInfo.GetNoAds());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(0, Application.loadedLevel);
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Find("Loader") == null);
    }

    [Fact]
    public void UnusedAssetsAreUnloadedAfterTheLoad()
    {
        Play();
        Assert.DoesNotContain("unused assets", Lines());
        Host.Run(0.1f);
        Assert.Contains("Resources: unused assets unloaded", Lines());
    }

    [Fact]
    public void SavedDataIsWipedByDeleteAllDataAndByTheCleaner()
    {
        // Starts from empty prefs; after DeleteAllData the name reads as empty and every number as
        // 0.
        Assert.Equal(0, AppInfo.GetFirstLaunchLoaded());
        AppInfo.SetName("Ann");
        AppInfo.SetBestScore(300);
        AppInfo.SetCurrentCar(2);
        AppInfo.SetBuyPICKUP();
        AppInfo.SetFullPack();
        AppInfo.SetRestorePurchases();
        AppInfo.SetFirstLaunchLoaded();
        Assert.Equal("Ann 300 2 1 1 1 1", string.Join(" ", AppInfo.GetName(), AppInfo.GetBestScore(), AppInfo.GetCurrentCar(), AppInfo.GetBuyPICKUP(), AppInfo.GetFullPack(), AppInfo.GetRestorePurchases(), AppInfo.GetFirstLaunchLoaded()));
        AppInfo.DeleteAllData();
        Assert.Equal(" 0 0 0 0 0 0", string.Join(" ", AppInfo.GetName(), AppInfo.GetBestScore(), AppInfo.GetCurrentCar(), AppInfo.GetBuyPICKUP(), AppInfo.GetFullPack(), AppInfo.GetRestorePurchases(), AppInfo.GetFirstLaunchLoaded()));

        Play();
        // Play stores a music volume of 0.5, so reading 0 after the clean scene shows it wiped all
        // prefs, not only the score.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume"));
        AppInfo.SetBestScore(300);
        Run("load clean");
        Assert.Equal(0, AppInfo.GetBestScore());
        Assert.Equal(0f, PlayerPrefs.GetFloat("musicVolume"));
    }

    [Fact]
    public void TheExampleSaysWhatIsWrongWithALineAndReadsOn()
    {
        // Each bad line yields its own error and the following lines still run, so the final show
        // prints its child.
        System.Console.SetIn(new System.IO.StringReader("click NoSuchButton\ncall SendSeason Spring\nwait\nkey up\nwait 0.5\nshow Row10\n"));
        Program.Main();
        string lines = Lines();
        Assert.Contains("error: no object named NoSuchButton", lines);
        Assert.Contains("error: Requested value 'Spring' was not found.", lines);
        Assert.Contains("error: wait needs 1 word after it", lines);
        Assert.Contains("error: key takes left or right, not up", lines);
        Assert.Contains("child Name: active True, position (0.00, -1079.00, 0.00), scale (1.00, 1.00, 1.00), UILabel {text Lena,", lines);
    }
}
