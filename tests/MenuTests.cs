/*
 * Checks the menu-side helpers: first-launch defaults in PlayerPrefs, the volume toggle, loading
 * scenes by name and the level choice carried through the loading scene. Host clears the prefs
 * before each test, so the first FirstLaunch run sees an empty store. Some asserts read
 * PlayerPrefs.txt to confirm values were saved as "key=value" lines.
 */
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
        // A second launch must keep the changed values rather than restore the defaults.
        Open(0);
        Make("Menu").AddComponent<FirstLaunch>();
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("Volume"));
        Assert.Equal(1, PlayerPrefs.GetInt("2"));

        // Completing level 3 writes 1 under key "3".
        GameDataManager.LevelComplete(3);
        Assert.Equal(1, PlayerPrefs.GetInt("3"));
    }

    [Fact]
    public void SoundButtonFlipsTheSavedVolume()
    {
        AudioListener.volume = 0.5f;
        // The saved 0 must override the listener's current 0.5 once the manager runs.
        PlayerPrefs.SetInt("Volume", 0);
        Make("Audio").AddComponent<AudioManager>();
        Engine.Step();
        Assert.Equal(0, AudioListener.volume);
        // Each call flips both the listener volume and the saved value between 0 and 1.
        AudioManager.SetVolume();
        Assert.Equal((1f, 1), (AudioListener.volume, PlayerPrefs.GetInt("Volume")));
        AudioManager.SetVolume();
        Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt("Volume")));
        Assert.Contains("Volume=0", File.ReadAllLines("PlayerPrefs.txt"));
        var source = Make("Sound").AddComponent<AudioSource>();
        AudioManager.PlayAudio(source);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void ButtonsOpenScenesByName()
    {
        Make("Menu").AddComponent<MenuCtrl>().LoadScene("Loading");
        Engine.Step();
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Make("Game").AddComponent<GameController>().LoadScene("2Level");
        Engine.Step();
        Assert.Equal("2Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelButtonPicksWhatTheLoadingSceneLoads()
    {
        // The object named "2 Level" selects build index 3, which is "2Level" in the Host list.
        Make("2 Level").AddComponent<ChooseThisLevel>().selectLevel();
        Assert.Equal(3, WhichLevelToLoad.curloadLevel);
        Open(1);
        Make("Loader").AddComponent<LoadLevel>();
        GameObject text = Make("Text");
        var label = text.AddComponent<UILabel>();
        label.text = "Loading";
        text.AddComponent<TypewriterEffect>();
        // With resetDelay 1, the text is untouched at 0.9 s and has restarted by 1.1 s, shorter
        // than the 7 letters of "Loading".
        text.AddComponent<LoadSceneTextControl>().resetDelay = 1;
        Engine.Run(0.9f);
        Assert.Equal("Loading", label.text);
        Engine.Run(0.2f);
        Assert.True(label.text.Length < 7);
        Engine.Run(0.85f);
        // The loading scene opens the chosen level between 1.95 and 2.05 s.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.1f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }
}
