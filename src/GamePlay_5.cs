/*
 * Runs one level. Start shows the truck chosen in GameManager, points the SmoothFollow camera at
 * it, and starts two coroutines that restart themselves: a one-second countdown from gameTime and
 * a fuel drain every 20 seconds. Either one reaching zero shows the fail panel. gameStop is the
 * shared pause flag, and Update turns it into Time.timeScale each frame, so pause, fail and
 * complete all freeze play by setting it. Truck_G5 drives coinCounter, addCash, levelComplete and
 * levelFail from trigger hits.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlay_5 : MonoBehaviour
{

    public GameObject Panel_complete;
    public GameObject Panel_fail;
    public GameObject Panel_pause;
    public GameObject Coins;
    public bool gameStop = false;
    public int coinCounter;
    public GameObject cash;
    public GameObject Env;
    public Vector3 InitialCarPosition;
    public GameObject CarCamera;
    public float current_time;
    public float gameTime = 60.0f;
    public GameObject fuelImage;
    public GameObject timeImage;
    public GameObject Trucks;

    void Awake()
    {
        Instantiate(Env);
    }

    void Start()
    {
        current_time = gameTime;
        // selected_Truck is used directly as the child index, so it must be a valid child of
        // Trucks.
        Trucks.transform.GetChild(GameManager.Instance.selected_Truck).gameObject.SetActive(true);
        if (GameManager.Instance.selected_Level > 1)
        {
            print(GameManager.Instance.selected_Level);
            print(GameManager.Instance.selected_Truck);
        }
        


        StartCoroutine(checkGameTime());
        StartCoroutine(reduceFuel());
        CarCamera.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = Trucks.transform.GetChild(GameManager.Instance.selected_Truck).gameObject.transform;

    }//end start

    // Update is called once per frame
    void Update()
    {
        if (Coins.transform.GetChildCount() == 0)
        {
        }

        if (gameStop)
        {
            // A timeScale of 0 also stalls WaitForSeconds, so the countdown and the fuel drain
            // stop while the game is paused.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        // cash on canvas is setting on update
        float remainingBar = current_time / gameTime;
        timeImage.GetComponent<Image>().fillAmount = remainingBar;
        cash.GetComponent<Text>().text = PlayerPrefs.GetInt("Cash_Earned") + string.Empty;
    }//end update

    /// <summary>
    /// With gameTime 60, each call takes off 1 and waits a second, so the 61st call, after about 60
    /// seconds, finds 0 and fails the level.
    /// </summary>
    IEnumerator checkGameTime()
    {

        print("game time");

        if (current_time > 0)
        {
            current_time--;
            yield return new WaitForSeconds(1);
            StartCoroutine(checkGameTime());
        }
        else
        {
            levelFail();
        }
    }//end gameTimeMeter

    public void onOkBtn()
    {
    }//end ok btn

    public void Exit()
    {
        Application.Quit();
    }

    // SHOW FAIL PANEL
    public void levelFail()
    {
        Panel_fail.SetActive(true);
        gameStop = true;

    }

    // SHOW COMPLETE PANEL
    public void levelComplete()
    {
        print("in level complete func");
        Panel_complete.SetActive(true);
        // unlocking next level
        PlayerPrefs.SetInt("Level" + (GameManager.Instance.selected_Level + 1), 0);

        gameStop = true;

    }

    //  ------------- Pause Button
    public void onPauseClick()
    {
        Panel_pause.SetActive(true);
        gameStop = true;
    }//end pause btn

    public void Resume()
    {
        gameStop = false;
        Panel_pause.SetActive(false);
    }

    //Home button
    public void home()
    {

        if (PlayerPrefsX.GetBool("removeAds"))
        {
            AdManager.VideoAds();
        }
        gameStop = false;
        // timeScale is reset by hand because a pause value of 0 would otherwise carry into the
        // next scene.
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }//end home

    //Restart Button
    public void ReStart()
    {
        if (PlayerPrefsX.GetBool("removeAds"))
        {
            AdManager.VideoAds();
        }
        gameStop = false;
        Time.timeScale = 1;
        Application.LoadLevel("LevelSelection");
    }

    public void addCash()
    {

        // Each coin adds 50 to the stored cash.
        PlayerPrefs.SetInt("Cash_Earned", PlayerPrefs.GetInt("Cash_Earned") + 50);

    }//end addcash

    public void reSpawn()
    {
        // Indexes 0..2 map to objects named Truck1..Truck3. Any other index moves nothing.
        int i = GameManager.Instance.selected_Truck;
        if (i==0)
        {
            GameObject.Find("Truck1").gameObject.transform.position = GameObject.Find("carStartPos").gameObject.transform.position;
        }
        else if (i == 1)
        {
            GameObject.Find("Truck2").gameObject.transform.position = GameObject.Find("carStartPos").gameObject.transform.position;
        }
        else if (i == 2)
        {
            GameObject.Find("Truck3").gameObject.transform.position = GameObject.Find("carStartPos").gameObject.transform.position;
        }

    }
    public IEnumerator reduceFuel()
    {
        if (fuelImage.GetComponent<Image>().fillAmount > 0)
        {
            yield return new WaitForSeconds(20.0f);
            // Starting from full, six drops leave 0.10, and the seventh, at about 140 seconds,
            // clamps to 0. The next call then fails the level.
            fuelImage.GetComponent<Image>().fillAmount = fuelImage.GetComponent<Image>().fillAmount - 0.15f;
            StartCoroutine(reduceFuel());
        }
        else
        {
            // Sets the same fail panel and flag that levelFail sets.
            Panel_fail.SetActive(true);
            gameStop = true;
        }
    }//end reduce fuel


}//end class
