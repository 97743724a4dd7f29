/*
 * Runs the truck-selection screen. A static index cycles through three children of Trucks, and
 * setScene shows the matching truck, reads its lock flag from PlayerPrefs and sets the lock, buy,
 * play and rate widgets to match. Buying takes 1000 or 2000 from the "Cash_Earned" pref, clears
 * that truck's flag and redraws through setScene. An unlocked choice is written both to
 * selected_truck and to GameManager.Instance.selected_Truck, and the gameplay scene reads the
 * second one. Awake stores child 0's position in GameManager so that setScene can put all three
 * trucks on that spot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class CarSelection : MonoBehaviour
{
    /// <summary>
    /// Holds the last unlocked index shown. Showing a locked truck leaves it unchanged.
    /// </summary>
    public static int selected_truck;
    public GameObject Trucks,btn_Play,gameplay,btn_buy,Lock,CashEarnedText,messgae_image,RateImage1,RateImage2;
    public GameObject carEnv;
    public bool first=true;
    float health = 1.0f;
    /// <summary>
    /// Static, so it keeps its value across scene loads. The back and next buttons keep it in 0..2.
    /// </summary>
    public static int truck_number = 0;
    void Awake()
    {
        Instantiate(carEnv);

        // The guard works per component instance, so each new load of this scene reads child 0's
        // position again unless first was cleared in the inspector.
        if (first)
        {
           GameManager.Instance. truck_position = Trucks.transform.GetChild(0).gameObject.transform.position;
           print(GameManager.Instance.truck_position.x + " " + GameManager.Instance.truck_position.y + " " + GameManager.Instance.truck_position.z);
            first = false;
        }
    }

    // Use this for initialization
    void Start () 
    {
        gameplay = GameObject.Find("GamePlay");
        setScene();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Refreshing every frame keeps the label in step after buyCar lowers the pref.
        CashEarnedText.GetComponent<Text>().text = PlayerPrefs.GetInt("Cash_Earned") + string.Empty;
    }

    // to set truck positions in this secene
    public void setPositionOfTrucks()
    {
        print(GameManager.Instance.truck_position.x + " " + GameManager.Instance.truck_position.y + " " + GameManager.Instance.truck_position.z);
        print("setting positios");

        // Only the first three children are moved, and GetChild throws if Trucks has fewer than
        // three.
        Trucks.transform.GetChild(0).gameObject.transform.position = GameManager.Instance.truck_position;
        Trucks.transform.GetChild(1).gameObject.transform.position = GameManager.Instance.truck_position;
        Trucks.transform.GetChild(2).gameObject.transform.position = GameManager.Instance.truck_position;
    }

    void setScene()
    {

        CashEarnedText.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("Cash_Earned");
        // Everything is switched off first, so each case below only turns on what applies to its
        // truck.
        AllTrucksOff();
        setPositionOfTrucks();
        AllRateImagesOff();
        btn_Play.SetActive(false);

        // A value outside 0..2 matches no case and leaves every truck hidden with play off.
        switch (truck_number)
        {
            // Truck 0 has no lock check, so it is always playable.
            case 0:
                
                print(truck_number);
                btn_buy.SetActive(false);
                Trucks.transform.GetChild(0).gameObject.SetActive(true);
                Lock.SetActive(false);
                selected_truck = 0;
                GameManager.Instance.selected_Truck = 0;
                btn_Play.SetActive(true);
                print("in switch 0" + truck_number);
                break;
            case 1:
                print(truck_number);
                Trucks.transform.GetChild(1).gameObject.SetActive(true);
                print("db truck2: "+PlayerPrefs.GetInt("Truck2"));
                // A stored 1 marks the truck locked. Any other value, including the 0 that GetInt
                // returns for a missing key, counts as owned.
                if (PlayerPrefs.GetInt("Truck2") == 1)
                {
                    Lock.SetActive(true);
                    btn_buy.SetActive(true);
                    btn_Play.SetActive(false);
                    RateImage2.SetActive(false);
                    // RateImage1 goes with truck 1 and RateImage2 with truck 2, whether the truck
                    // is locked or not.
                    RateImage1.SetActive(true);
                }
                else
                {
                    GameManager.Instance.selected_Truck = 1;
                    selected_truck = 1;
                    btn_Play.SetActive(true);
                    btn_buy.SetActive(false);
                    Lock.SetActive(false);
                    RateImage1.SetActive(true);
                    RateImage2.SetActive(false);
                }
                print("in switch 1" + truck_number);
                break;
            case 2:
                print(truck_number);
                Trucks.transform.GetChild(2).gameObject.SetActive(true);
                print("db b3" + PlayerPrefs.GetInt("Truck3"));
                if (PlayerPrefs.GetInt("Truck3") == 1)
                {
                    print("helloworld");
                    Lock.SetActive(true);
                    btn_buy.SetActive(true);
                    btn_Play.SetActive(false);
                    RateImage1.SetActive(false);
                    RateImage2.SetActive(true);
                }
                else
                {
                    btn_buy.SetActive(false);
                    GameManager.Instance.selected_Truck = 2;
                    selected_truck = 2;
                    btn_Play.SetActive(true);
                    Lock.SetActive(false);
                    RateImage1.SetActive(false);
                    RateImage2.SetActive(true);
                }
                print("in switch 2" + truck_number);
                break;

        }//end switch
    }


    // function to turn off all trucks
    void AllTrucksOff()
    {
        print("in buses off function");
        // Unlike setPositionOfTrucks, this covers every child, however many there are.
        for (int i = 0; i < Trucks.transform.childCount; i++)
        {
            Trucks.transform.GetChild(i).gameObject.SetActive(false);

        }//end for
    }

    void AllRateImagesOff()
    {
        RateImage1.SetActive(false);
        RateImage2.SetActive(false);
    }



    public void onbtnPlay()
    {
        print("in btn play function");
        // GetBool is true only when the stored int is 1, and only then is AdManager.Ads called
        // before the load.
        if (PlayerPrefsX.GetBool("removeAds"))
        {
            AdManager.Ads();
        }
        Application.LoadLevel("LevelSelection");
    }

    public void onbtnBackScene()
    {
        if (PlayerPrefsX.GetBool("removeAds"))
        {
            AdManager.Ads();
        }
        Application.LoadLevel("MainMenu");
    }
    //back btn function
    public void Btn_Back_Click()
    {
        // Wraps backward, for example 0 becomes -1 and then 2.
        truck_number--;
        print("in btn back click " + truck_number);
        if (truck_number < 0)
        {

            truck_number = 2;
        }
        setScene();
    }

    //btn next derived
    public void Btn_Next_Click()
    {
        // Wraps forward, for example 2 becomes 3 and then 0.
        truck_number++;
        print("In btn next click " + truck_number);
        if(truck_number > 2)
        {
            truck_number = 0;
        }
        setScene();
    }

    public void buyCar()
    {

        print("in btn buy");
        print("selected car is: " + truck_number);
        // Truck 1 costs 1000 and truck 2 costs 2000. Truck 0 matches no branch, so pressing buy
        // there does nothing.
        if (truck_number==1 && PlayerPrefs.GetInt("Cash_Earned") < 1000)
        {
            print("dont have enouygh cash to buy this car");
            messgae_image.SetActive(true);
        }
       else if (truck_number == 1 && PlayerPrefs.GetInt("Cash_Earned") >= 1000)
        {
            // Example: with 1500 cash, buying truck 1 leaves 500, and Truck2 becomes 0, so
            // setScene treats it as owned.
            PlayerPrefs.SetInt("Cash_Earned", PlayerPrefs.GetInt("Cash_Earned") - 1000);
            PlayerPrefs.SetInt("Truck2", 0);
            Lock.SetActive(false);
            RateImage1.SetActive(false);
            // setScene rebuilds every widget, so it overrides the Lock and RateImage changes made
            // just above.
            setScene();
           
        }

       else if (truck_number == 2 && PlayerPrefs.GetInt("Cash_Earned") < 2000)
       {
            print("dont have enouygh cash to buy this car");
            messgae_image.SetActive(true);
        }
       else if (truck_number == 2 && PlayerPrefs.GetInt("Cash_Earned") >= 2000)
        {
            PlayerPrefs.SetInt("Cash_Earned", PlayerPrefs.GetInt("Cash_Earned") - 2000);
            PlayerPrefs.SetInt("Truck3", 0);
            Lock.SetActive(false);
            RateImage2.SetActive(false);
            setScene();
            
        }


    }//end btn_buy_click


    public void ok_btn()
    {
        messgae_image.SetActive(false);
    }


    void OnCollisionEnter(Collision obj)
    {
        print("OnCollionEnter");
        // Any collider not tagged "Luggage" costs 0.1 health and shows the damage image for one
        // second.
        if (!obj.gameObject.tag.Equals("Luggage"))
        {
            health -= 0.1f;
            // Find only returns active objects, so an active "Truck_Damage" with an Image must
            // exist on each hit.
            GameObject.Find("Truck_Damage").GetComponent<Image>().enabled = true;
            StartCoroutine(Truck_Damage_Off());
        }
    }

    /// <summary>
    /// Each hit starts its own copy, so the first to finish hides the image even if a later hit is
    /// still within its second.
    /// </summary>
    IEnumerator Truck_Damage_Off()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject.Find("Truck_Damage").GetComponent<Image>().enabled = false;
    }

   


}//end class
