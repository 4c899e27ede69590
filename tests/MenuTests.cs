/*
 * Checks the menu screens: the chosen car, the leaderboard, the shop's prices and purchase wait,
 * the interstitial ad and the season picture. Tests set saved values or the store's answer before
 * acting, then read the labels and sprites that the scripts produced.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing;

public class MenuTests : GameTest
{
    [Fact]
    public void ChosenCarIsTheOnlyOneAndOutlivesALoad()
    {
        Play();
        Run("call SendCarToRun Green");
        Assert.Equal(Cars.Green, CarSelector.selected);
        // Of the four cars only the chosen one is active. The choice survives a restart, where a
        // turn logs that car's turning sound.
        Assert.Equal(new[] { "Green" }, new[] { "Blue", "Green", "Red", "Yellow" }.Where(c => Find(c).activeInHierarchy));

        Run("click RestartButton", "key left");
        Assert.True(Find("Green").activeInHierarchy);
        Assert.False(Find("Blue").activeInHierarchy);
        Assert.Contains("Audio: turn_green", Lines());

        // Scrolling by 150 shows the preview at half scale, and scrolling back by 330 hides it.
        Run("scroll CarScroll 150");
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Find("CarPreview").transform.localScale);
        Run("scroll CarScroll -330");
        Assert.Equal(Vector3.zero, Find("CarPreview").transform.localScale);
    }

    /// <summary>
    /// Reads the three labels of leaderboard row n, in the order place, name and score.
    /// </summary>
    static string[] Row(int n)
    {
        Transform row = Find("Row" + n).transform;
        return Enumerable.Range(0, 3).Select(i => row.GetChild(i).GetComponent<UILabel>().text).ToArray();
    }

    [Fact]
    public void LeaderboardPutsTheBestScoreInItsPlace()
    {
        AppInfo.SetBestScore(5200);
        AppInfo.SetName("Me");
        Play();
        Host.Run(0.1f);
        // A best of 5200 falls between 5500 and 5000, so the player takes place 10 with colour
        // markup on each label and the rows below shift down by one. Dropped to 50, the player
        // leaves the 20 rows and those entries move back up.
        Assert.Equal(new[] { "9.", "Oleg", "5500" }, Row(9));
        Assert.Equal(new[] { "[FFD800]10.", "[FFD800]Me", "[FFD800]5200" }, Row(10));
        Assert.Equal(new[] { "11.", "Lena", "5000" }, Row(11));
        Assert.Equal(new[] { "20.", "Egor", "500" }, Row(20));

        AppInfo.SetBestScore(50);
        Run("call SendUpdateList");
        Assert.Equal(new[] { "10.", "Lena", "5000" }, Row(10));
        Assert.Equal(new[] { "20.", "Sveta", "100" }, Row(20));
    }

    [Fact]
    public void ShopShowsPricesAndWaitsForTheStore()
    {
        Play();
        Host.Frame();
        Assert.Equal("$0.99", Get<UILabel>("PriceVan").text);
        Assert.Equal("Restore purchases", Get<UILabel>("RestoreText").text);
        // With the network off the price label falls back to Buy, and it shows the price again
        // once the network returns.
        Run("net off", "wait 0.05");
        Assert.Equal("Buy", Get<UILabel>("PriceSport").text);
        Run("net on", "wait 0.05");
        Assert.Equal("$0.99", Get<UILabel>("PriceSport").text);

        Transform wait = Find("WaitRoot").transform;
        Assert.Equal(Vector3.zero, wait.localScale);
        // A purchase shows the wait root. If the store gives no paid answer, the wait closes after
        // about a second with nothing bought. WaitClose hides it at once, and a paid answer
        // credits only the model that was bought.
        Run("call SendBuyVAN");
        Assert.Equal(Vector3.one, wait.localScale);
        Host.Run(1.1f);
        Assert.Equal(Vector3.zero, wait.localScale);
        Assert.Equal(0, AppInfo.GetBuyVAN());

        StoreStandIn.answersPaid = true;
        Run("call SendBuySPORT", "click WaitClose");
        Assert.Equal(Vector3.zero, wait.localScale);
        Host.Run(1.1f);
        Assert.Equal(1, AppInfo.GetBuySPORT());
        Assert.Equal(0, AppInfo.GetBuyVAN() + AppInfo.GetBuyPICKUP());
    }

    [Fact]
    public void InterstitialShowsOnlyWhileTheShowerIsEnabled()
    {
        Play();
        Run("call SendShowFSBanner");
        Assert.Contains("Ad: mandatory interstitial shown", Lines());
        // With the shower disabled, the same event logs no ad line.
        Get<BannerImpressionShower>("Banner").enabled = false;
        Run("call SendShowFSBanner");
        Assert.DoesNotContain("Ad:", Lines());
    }

    [Fact]
    public void SeasonImagePlaysTheSelectedSeasonsFrames()
    {
        Play();
        UISprite image = Get<UISprite>("SeasonImage");
        Host.Run(2f);
        // In the menu season the image has no sprite. After choosing summer and restarting, 180
        // frames (three seconds) show exactly its three frames.
        Assert.Null(image.spriteName);

        Run("call SendSeason Summer", "click RestartButton");
        image = Get<UISprite>("SeasonImage");
        var seen = new SortedSet<string>();
        for (int i = 0; i < 180; i++)
        {
            seen.Add(image.spriteName);
            Host.Frame();
        }
        Assert.Equal(new[] { "summer1", "summer2", "summer3" }, seen);
    }
}
