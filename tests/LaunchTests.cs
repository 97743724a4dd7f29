/*
 * Launch tests: the splash scene hands off to the main menu after two seconds of game time, and
 * the flags stored on a first launch survive later launches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void SplashOpensTheMainMenuAfterTwoSeconds()
    {
        Play.FreshLaunch();
        // wait 1.9 runs round(1.9 × 16) = 30 frames, which is 1.875 s of game time. The following
        // wait 0.1 adds two frames to reach exactly 2 s.
        Play.Run("wait 1.9");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play.Run("wait 0.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Play.Shows("Btn_Play"));
    }

    [Fact]
    public void FirstLaunchLocksTrucksAndLevelsAndLaterLaunchesKeepProgress()
    {
        Play.FreshLaunch();
        Play.Run("wait 0.1");
        Assert.Equal(new[] { 1, 1, 0, 0, 1 }, new[] { PlayerPrefs.GetInt("Truck2"), PlayerPrefs.GetInt("Truck3"),
            PlayerPrefs.GetInt("Level1"), PlayerPrefs.GetInt("Cash_Earned"), PlayerPrefs.GetInt("removeAds") });
        for (int i = 2; i <= 10; i++) Assert.Equal(1, PlayerPrefs.GetInt("Level" + i));

        PlayerPrefs.SetInt("Level2", 0);
        PlayerPrefs.SetInt("Cash_Earned", 300);
        // Launch rereads PlayerPrefs.txt, so the splash scripts find the values set just above.
        Player.Launch();
        Play.Run("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(300, PlayerPrefs.GetInt("Cash_Earned"));
    }
}
