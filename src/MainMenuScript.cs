/*
 * Main menu. Paired ON and OFF buttons set AudioListener.volume, other buttons open the settings
 * and purchase dialogs and the URLs set in the inspector, and play loads CarSelection. After store
 * events, IAPManager calls CheckForBanner, AdsPurchased and AdsNotPurchased on the object tagged
 * "mainmenu".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {
    public string rateUS;
    public string moreFun;
    public GameObject loading;
    public GameObject SoundON, SoundOFF;
    public GameObject setting_screen;
    public GameObject Dialog_AdsPurchased,Dialog_AdsNotPurchased;
    public GameObject Buy_Dialog,Btn_RemoveAds;
	// Use this for initialization

	void Start ()
    {
        CheckForBanner();
        
    }//end start
    void Update()
    {
        // GetKey stays true for every frame the key is held. On Android, the back button reports
        // as Escape.
        if (Input.GetKey("escape"))
        {
            // android is for to press backButton in android
            Application.Quit();

        }
    }
    public void onBtnPlay()
    {
        loading.SetActive(true);
        if (PlayerPrefsX.GetBool("removeAds"))
        {
            print("in ads");
        }
        Application.LoadLevel("CarSelection");
       StartCoroutine( fillLoadingImage()); 
    }

    public void Exit()
    {
        // android is for to press backButton in android
        Application.Quit();
     
    }

    public void RateUS()
    {
        // visit web pages
        Application.OpenURL(rateUS);
    }

    public void more()
    {
        // visit web pages
        Application.OpenURL(moreFun);
    }

    /// <summary>
    /// Pressing the OFF button restores full volume and swaps in the ON button.
    /// </summary>
    public void SoundOFfBtn()
    {
        SoundOFF.SetActive(false);
        SoundON.SetActive(true);
        AudioListener.volume = 1;
    }


    /// <summary>
    /// Mutes all audio through the global listener volume and shows the OFF button.
    /// </summary>
    public void SoundOnBtn()
    {
        SoundOFF.SetActive(true);
        SoundON.SetActive(false);
        AudioListener.volume = 0;
    }


    // on setings btn click
    public void OnSettingsClick()
    {
        setting_screen.SetActive(true);
    } // end Onsettings btn click

    public void onExitClick()
    {

        setting_screen.SetActive(false);
    }

    public void CheckForBanner()
    {

        // The button is hidden whenever the flag is not stored as 1. That includes a missing key
        // and the false that IAPManager writes after the no-ads purchase.
        if (!PlayerPrefsX.GetBool("removeAds"))
        {
            Btn_RemoveAds.SetActive(false);
        }
    }

    public void AdsPurchased()
    {
        Dialog_AdsPurchased.SetActive(true);
    }

    public void AdsNotPurchased()
    {
        Dialog_AdsNotPurchased.SetActive(true);
    }

    public void Close_Dialogs()
    {
        Dialog_AdsPurchased.SetActive(false);
        Dialog_AdsNotPurchased.SetActive(false);
        // Closes all three dialogs at once, whichever one is open.
        Buy_Dialog.SetActive(false);
    }

    public void removeAds()
    {
        Buy_Dialog.SetActive(false);
    }

    public void showDialog()
    {
        Buy_Dialog.SetActive(true);
    }

    IEnumerator fillLoadingImage()
    {
        yield return new WaitForSeconds(0.1f);

    }

}//end class
