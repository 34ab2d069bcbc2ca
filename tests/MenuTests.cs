using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Host
{
    [Fact]
    public void FirstLaunchSetsUpThePrefsOnce()
    {
        Open(0);
        Make("Menu").AddComponent<FirstLaunch>();
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
        Assert.Equal(1, PlayerPrefs.GetInt("1"));
        for (int level = 2; level <= 5; level++)
            Assert.Equal(0, PlayerPrefs.GetInt(level.ToString()));
        Assert.Contains("FirstLaunch=1", File.ReadAllLines("PlayerPrefs.txt"));

        PlayerPrefs.SetInt("Volume", 0);
        PlayerPrefs.SetInt("2", 1);
        Open(0);
        Make("Menu").AddComponent<FirstLaunch>();
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("Volume"));
        Assert.Equal(1, PlayerPrefs.GetInt("2"));

        GameDataManager.LevelComplete(3);
        Assert.Equal(1, PlayerPrefs.GetInt("3"));
    }
}
