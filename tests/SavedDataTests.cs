using StandIn;
using UnityEngine;
using Xunit;

public class SavedDataTests
{
    [Fact]
    public void AppInfoKeepsValuesUntilDeleteAllData()
    {
        Host.Reset();
        Assert.Equal(0, AppInfo.GetBuyCar(2));
        AppInfo.SetBuyCar(2);
        AppInfo.SetName("Ann");
        Assert.Equal(1, AppInfo.GetBuyCar(2));
        Assert.Equal("Ann", AppInfo.GetName());
        AppInfo.DeleteAllData();
        Assert.Equal(0, AppInfo.GetBuyCar(2));
        Assert.Equal(string.Empty, AppInfo.GetName());
    }
}
