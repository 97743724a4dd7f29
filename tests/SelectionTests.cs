/*
 * These tests drive the truck selection screen through the Play helpers. Each test starts from a
 * fresh launch at truck selection, then sends clicks, waits and hits, and checks which objects
 * show, the stored PlayerPrefs values and the active scene's build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SelectionTests
{
    /// <summary>
    /// The tuple order is (lock, buy, play): an open truck gives (false, false, true) and a locked
    /// one gives (true, true, false).
    /// </summary>
    static (bool, bool, bool) LockBuyPlay() => (Play.Shows("Lock"), Play.Shows("btn_buy"), Play.Shows("btn_Play"));

    [Fact]
    public void NextAndBackCycleTheTrucksAndLockedOnesShowLockAndBuy()
    {
        Play.TruckSelection();
        Assert.True(Play.Shows("Truck1"));
        Assert.Equal((false, false, true), LockBuyPlay());
        // Going back from Truck1 wraps around to Truck3, so two nexts from there pass Truck1 and
        // land on Truck2.
        Play.Run("click btn_back");
        Assert.Equal((true, true, false), (Play.Shows("Truck3"), Play.Shows("RateImage2"), Play.Shows("RateImage1")));
        Assert.Equal((true, true, false), LockBuyPlay());
        Play.Run("click btn_next", "click btn_next");
        Assert.Equal((true, true, false), (Play.Shows("Truck2"), Play.Shows("RateImage1"), Play.Shows("Truck1")));
        Assert.Equal((true, true, false), LockBuyPlay());
    }

    [Fact]
    public void BuyingTakesThePriceOrShowsTheMessage()
    {
        Play.TruckSelection();
        // Cash is set after the launch so that this test starts with exactly 2000.
        PlayerPrefs.SetInt("Cash_Earned", 2000);
        Play.Run("click btn_next", "click btn_buy", "wait 0.1");
        // Buying Truck2 at 2000 cash leaves 1000 and stores 0 under its key.
        Assert.Equal((0, 1000), (PlayerPrefs.GetInt("Truck2"), PlayerPrefs.GetInt("Cash_Earned")));
        Assert.Equal((false, false, true), LockBuyPlay());
        Assert.Equal("1000", GameObject.Find("CashEarnedText").GetComponent<Text>().text);

        // With only 1000 left, the buy on Truck3 takes nothing, its key stays 1 and the message
        // shows.
        Play.Run("click btn_next", "click btn_buy");
        Assert.Equal((1, 1000), (PlayerPrefs.GetInt("Truck3"), PlayerPrefs.GetInt("Cash_Earned")));
        Assert.True(Play.Shows("messgae_image"));
        Assert.Equal((true, true, false), LockBuyPlay());
        Play.Run("click btn_ok");
        Assert.False(Play.Shows("messgae_image"));
    }

    [Fact]
    public void PlayAndBackShowAnAdWhileAdsAreOn()
    {
        Play.TruckSelection();
        Assert.Contains("interstitial", Play.Run("click btn_Play"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        // Back from scene 3 returns to scene 2.
        Assert.Contains("interstitial", Play.Run("wait 0.1", "click btn_back"));
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        PlayerPrefsX.SetBool("removeAds", false);
        Assert.DoesNotContain("ad shown", Play.Run("wait 0.1", "click btn_home"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ACollisionFlashesTheDamageForASecondButLuggageDoesNot()
    {
        Play.TruckSelection();
        var damage = GameObject.Find("Truck_Damage").GetComponent<Image>();
        // A hit from btn_next turns the damage image on, and it is off again after a second.
        Play.Run("hit CarSelection btn_next");
        Assert.True(damage.enabled);
        Play.Run("wait 1");
        Assert.False(damage.enabled);
        Play.Run("hit CarSelection Luggage", "wait 0.1");
        Assert.False(damage.enabled);
    }

    [Fact]
    public void OpenLevelsAreUsableAndLockedOnesAreNot()
    {
        Play.TruckSelection();
        // A stored 0 under Level3 opens level 3, while level 2 stays locked.
        PlayerPrefs.SetInt("Level3", 0);
        Play.Run("click btn_Play", "wait 0.1");
        Assert.Equal((false, true), (Play.Shows("Lock3"), GameObject.Find("Btn3").GetComponent<Button>().interactable));
        Assert.Equal((true, false), (Play.Shows("Lock2"), GameObject.Find("Btn2").GetComponent<Button>().interactable));
        // Clicking the locked Btn2 leaves the level selection scene active.
        Play.Run("click Btn2");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);

        var loading = GameObject.Find("LevelSelection").GetComponent<LevelSelectionN>().loading;
        // Clicking the open Btn3 selects level 3, shows the loading object and loads scene 6.
        Play.Run("click Btn3");
        Assert.Equal((3, true, 6), (GameManager.Instance.selected_Level, loading.activeSelf, SceneManager.GetActiveScene().buildIndex));
    }
}
