using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests
{
    static MainMenuScript Menu()
    {
        Play.FreshLaunch();
        // wait 2 is 32 frames and ends on the splash's switch to the menu. Loading runs only
        // Awake, so wait 0.1 lets the menu scripts run Start.
        Play.Run("wait 2", "wait 0.1");
        return GameObject.FindWithTag("mainmenu").GetComponent<MainMenuScript>();
    }

    [Fact]
    public void PlayShowsLoadingAndOpensTruckSelection()
    {
        var loading = Menu().loading;
        Play.Run("click Btn_Play");
        Assert.True(loading.activeSelf);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SoundButtonsSwapAndSetTheVolume()
    {
        Menu();
        Play.Run("click SoundON");
        Assert.Equal((0f, false, true), (AudioListener.volume, Play.Shows("SoundON"), Play.Shows("SoundOFF")));
        Play.Run("click SoundOFF");
        Assert.Equal((1f, true, false), (AudioListener.volume, Play.Shows("SoundON"), Play.Shows("SoundOFF")));
    }

    [Fact]
    public void SettingsScreenOpensAndCloses()
    {
        Menu();
        Play.Run("click Btn_Settings");
        Assert.True(Play.Shows("setting_screen"));
        Play.Run("click Btn_CloseSettings");
        Assert.False(Play.Shows("setting_screen"));
    }

    [Fact]
    public void RateUsAndMoreOpenTheirAddresses()
    {
        var menu = Menu();
        string output = Play.Run("click Btn_RateUs", "click Btn_More");
        // Carriage returns are stripped because Console lines end in \r\n on Windows, and the two
        // OpenURL lines must be consecutive.
        Assert.Contains("OpenURL " + menu.rateUS + "\n" + "OpenURL " + menu.moreFun, output.Replace("\r", ""));
    }

    [Fact]
    public void ExitButtonAndEscapeQuit()
    {
        Menu();
        Play.Run("click Btn_Exit");
        Assert.True(Player.quit);
        Menu();
        // Input.GetKey sees the key for a single frame. Enter must not quit; escape must.
        Play.Run("key enter");
        Assert.False(Player.quit);
        Play.Run("key escape");
        Assert.True(Player.quit);
    }

    [Fact]
    public void UnpaidPurchaseShowsNotPurchasedAndKeepsAds()
    {
        Menu();
        Play.Run("click Btn_RemoveAds");
        Assert.True(Play.Shows("Buy_Dialog"));
        Play.Run("click Btn_Buy");
        Assert.Equal((false, true), (Play.Shows("Buy_Dialog"), Play.Shows("Dialog_AdsNotPurchased")));
        Assert.True(PlayerPrefsX.GetBool("removeAds"));
        Play.Run("click Btn_CloseNotPurchased");
        Assert.False(Play.Shows("Dialog_AdsNotPurchased"));
    }

    [Fact]
    public void PaidPurchaseTurnsAdsOffAndHidesRemoveAds()
    {
        Menu();
        // Pay skips the buttons and hands the product straight to the listener.
        StandInStore.current.Pay(IAPManager.productNoAds);
        Assert.False(PlayerPrefsX.GetBool("removeAds"));
        Assert.Equal((false, true), (Play.Shows("Btn_RemoveAds"), Play.Shows("Dialog_AdsPurchased")));
        Play.Run("click Btn_ClosePurchased");
        Assert.False(Play.Shows("Dialog_AdsPurchased"));
        // Going to the truck selection and back home reloads the menu, which must still hide
        // Btn_RemoveAds from the stored flag.
        Play.Run("click Btn_Play", "wait 0.1", "click btn_home", "wait 0.1");
        Assert.False(Play.Shows("Btn_RemoveAds"));
    }
}
