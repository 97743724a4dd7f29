/*
 * Gameplay tests: each case reaches a level through the menus with Level, then drives it with
 * waits, clicks and touch messages. It checks the panels shown, image fills, coin and cash counts,
 * and the stored level flags. Game time moves 1/16 s per frame, so each wait is a fixed frame
 * count and the timings below are exact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests
{
    // From a fresh launch through the menus into the level, with the level and truck opened by a test's own flags.
    static GamePlay_5 Level(int level, int truck = 1)
    {
        // A Level or Truck flag of 0 means open; the fresh-launch test finds 0 for the open Level1
        // and 1 for locked ones. btn_next is clicked truck − 1 times to reach the chosen truck.
        Play.TruckSelection();
        PlayerPrefs.SetInt("Level" + level, 0);
        PlayerPrefs.SetInt("Truck" + truck, 0);
        for (int i = 1; i < truck; i++) Play.Run("click btn_next");
        Play.Run("click btn_Play", "wait 0.1", "click Btn" + level, "wait 0.1");
        return GameObject.Find("GamePlay").GetComponent<GamePlay_5>();
    }

    static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

    [Fact]
    public void TheChosenTruckDrivesAndTheLevelFailsWhenTimeRunsOut()
    {
        Level(1, 2);
        Assert.Equal((false, true), (Play.Shows("Truck1"), Play.Shows("Truck2")));
        Assert.Same(GameObject.Find("Truck2").transform, GameObject.Find("CarCamera").GetComponent<SmoothFollow>().target);
        Play.Run("wait 30");
        // The time bar is expected near half after 30 s and the fail panel by 60 s. Fuel must then
        // hold at about 0.55 once the level has failed.
        Assert.InRange(Fill("timeImage"), 0.45f, 0.55f);
        Assert.False(Play.Shows("Panel_fail"));
        Play.Run("wait 30");
        Assert.True(Play.Shows("Panel_fail"));
        Assert.InRange(Fill("fuelImage"), 0.54f, 0.56f);
        Play.Run("wait 30");
        Assert.InRange(Fill("fuelImage"), 0.54f, 0.56f);
    }

    [Fact]
    public void AnEmptyFuelBarFailsTheLevel()
    {
        Level(1);
        GameObject.Find("fuelImage").GetComponent<Image>().fillAmount = 0.1f;
        // 19.5 s is 312 frames and the further 1 s is 16 frames, so a bar set to 0.1 must run out
        // inside that window.
        Play.Run("wait 19.5");
        Assert.False(Play.Shows("Panel_fail"));
        Play.Run("wait 1");
        Assert.True(Play.Shows("Panel_fail"));
    }

    [Fact]
    public void PauseStopsTheTimersAndResumeGoesOn()
    {
        var game = Level(1);
        Play.Run("click btn_pause", "wait 0.1");
        float left = game.current_time;
        Play.Run("wait 10");
        Assert.Equal((true, left), (Play.Shows("Panel_pause"), game.current_time));
        Play.Run("click btn_resume", "wait 2");
        Assert.False(Play.Shows("Panel_pause"));
        Assert.True(game.current_time < left);
    }

    [Fact]
    public void ACoinCountsAddsCashAndDisappears()
    {
        var game = Level(1);
        Play.Run("touch Truck1 coin", "wait 0.1");
        Assert.Equal((1, 50, 4), (game.coinCounter, PlayerPrefs.GetInt("Cash_Earned"), game.Coins.transform.childCount));
        Assert.Equal("50", GameObject.Find("cash").GetComponent<Text>().text);
    }

    static (bool complete, bool fail) Finish(int level, int coins)
    {
        Level(level);
        // Each touch finds the first remaining active object named coin, since a touched coin
        // leaves the scene.
        for (int i = 0; i < coins; i++) Play.Run("touch Truck1 coin");
        Play.Run("touch Truck1 Cube_finishPoint");
        return (Play.Shows("Panel_complete"), Play.Shows("Panel_fail"));
    }

    [Fact]
    public void TheFinishCompletesOnlyWithTheLevelsCoinsAndOpensTheNextLevel()
    {
        Assert.Equal((true, false), Finish(6, 5));
        Assert.Equal(0, PlayerPrefs.GetInt("Level7"));
        // btn_restart leads to the level selection (build index 3 in the ads test), where Btn7
        // must now be interactable.
        Play.Run("click btn_restart", "wait 0.1");
        Assert.True(GameObject.Find("Btn7").GetComponent<Button>().interactable);
        // Scenes gives levels 2, 3, 4 and 7 ten coins and the others five. Level 8 must complete
        // with none; level 2 with 5 of its 10 must fail and leave Level3 locked.
        Assert.Equal((true, false), Finish(7, 10));
        Assert.Equal((true, false), Finish(8, 0));
        Assert.Equal((false, true), Finish(2, 5));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
    }

    [Fact]
    public void FireAndStonesFailTheLevel()
    {
        Level(1);
        Play.Run("touch Truck1 fire");
        Assert.True(Play.Shows("Panel_fail"));
        Level(3);
        Play.Run("touch Truck1 stone");
        Assert.True(Play.Shows("Panel_fail"));
    }

    [Fact]
    public void RespawnPutsTheTruckAtTheStartAndTheCameraFollows()
    {
        Level(1);
        Play.Run("click btn_respawn", "wait 0.1");
        var start = GameObject.Find("carStartPos").transform.position;
        Assert.Equal((start, start), (GameObject.Find("Truck1").transform.position, GameObject.Find("CarCamera").transform.position));
    }

    [Fact]
    public void HomeAndRestartShowAVideoAdWhileAdsAreOnAndExitQuits()
    {
        Level(1);
        Play.Run("click btn_pause");
        Assert.Contains("video ad shown", Play.Run("click btn_home"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        Level(1);
        // false is the value a paid purchase stores for removeAds (MainMenuTests), so no ad is
        // expected here.
        PlayerPrefsX.SetBool("removeAds", false);
        Play.Run("click btn_pause");
        Assert.DoesNotContain("ad shown", Play.Run("click btn_restart"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);

        Level(1);
        Play.Run("click btn_pause", "click btn_exit");
        Assert.True(Player.quit);
    }

    [Fact]
    public void LeavingAFailedLevelLetsTimeRunInTheMenus()
    {
        Level(1);
        // Time.time grows by Step × Time.timeScale per frame. The damage image is therefore
        // expected off after one second only if game time runs again in the truck selection after
        // a failed level.
        Play.Run("touch Truck1 fire", "wait 0.1", "click btn_home", "click Btn_Play", "wait 0.1", "hit CarSelection btn_next", "wait 1");
        Assert.False(GameObject.Find("Truck_Damage").GetComponent<Image>().enabled);
    }

    [Fact]
    public void CoinsTurnToTheirAngleAfterTheirDelay()
    {
        var coin = Level(1).Coins.transform.GetChild(0);
        Assert.Equal(0, coin.eulerAngles.y);
        Play.Run("wait 1");
        Assert.Equal(180, coin.eulerAngles.y);
    }

    [Fact]
    public void TheCoinAreaRemovesWhatEntersIt()
    {
        var game = Level(1);
        // The scripts on the Coins object get OnTriggerEnter with the coin's collider. The coin
        // must go while coinCounter stays 0.
        Play.Run("touch Coins coin");
        Assert.Equal((4, 0), (game.Coins.transform.childCount, game.coinCounter));
    }
}
