using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSetsTheStartingStatsAndShowsTheFirstDialog()
    {
        Scenes.Start();
        Assert.Equal(10, PlayerPrefs.GetInt("DMG"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("statspeed"));
        Assert.Equal(1, PlayerPrefs.GetInt("getsword0"));
        Assert.Equal(100, PlayerPrefs.GetInt("statcost"));
        Assert.True(GameObject.Find("Canvas").transform.Find("first").gameObject.activeSelf);
    }
}
