using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelSelectionN : MonoBehaviour
{
    public GameObject loading;
    // Use this for initialization
    void Start()
    {
        setLevelSelectionCanvas();

    }//end start

    // Update is called once per frame
    void Update()
    {

    }//end update
     // this method runs only once to
     // select a level if unlocked
    public void setLevelSelectionCanvas()
    {
        print("in func");

        print("Selected level" + GameManager.Instance.selected_Level);
        // Level 1 is never locked here. For levels 2 to 10, a stored 1 keeps the level locked,
        // while 0 or a missing key unlocks it.
        for (int i = 2; i <= 10; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i)==1)
            {
                continue;
            }
            // GameObject.Find only finds active objects, so each Lock and Btn object must be
            // active when this runs.
            GameObject.Find("Lock" + i).SetActive(false);
            print(i);
            GameObject.Find("Btn" + i).GetComponent<Button>().interactable = true;
        }//end for




    }

    // if back button is pressed
    public void onbtnBackScene()
    {
        if (PlayerPrefsX.GetBool("removeAds"))
        {
            AdManager.Ads();
        }
        Application.LoadLevel("CarSelection");
    }

    public void LoadLevel(int level)
    {
        print("selected level is: "+level);
        GameManager.Instance.selected_Level = level;
        loading.SetActive(true);
        print("Selected level" + GameManager.Instance.selected_Level);
        // Loads a scene named "Level" plus the number, which must be in the build.
        Application.LoadLevel("Level" + GameManager.Instance.selected_Level);
    }
}//end class
