using UnityEngine;

/// <summary>
/// Plain class, not a MonoBehaviour, so its state lives in the static instance and survives scene
/// loads.
/// </summary>
public class GameManager
{

    public int selected_Level = 1;
    public int VideoAds_Count;
    public int AdLimit;
    public int AdsCount;
    public bool car_park;

    public GameObject car;

    //constructor
    GameManager() { }

    //declare instance as static to make it singleton
    static GameManager instance;
    public int selected_Truck, selected_Controll;//selected truck and selected Controller
    public Vector3 truck_position;
    public GameObject Truk_Cars;
    public int Character_Number;

    //create with constructor access
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on first access.
                instance = new GameManager();
            }
            return instance;
        }
    }
    



}//end class
