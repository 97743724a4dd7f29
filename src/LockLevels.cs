/*
 * On first launch, seeds saved preferences with default unlock flags, zero cash and an ads flag.
 */
using UnityEngine;

public class LockLevels : MonoBehaviour
{
	/// <summary>
	/// Stored flag values: 0 marks a level unlocked, 1 locked.
	/// </summary>
	private int setUnLock=0;
	private int setLock=1;

    void Start()
    {
		print ("here "+PlayerPrefs.GetInt ("isFirst"));
		// GetInt returns 0 for a missing key, so this branch runs on a fresh install.
		if (PlayerPrefs.GetInt ("isFirst") == 0)//or is null
		{
		PlayerPrefs.SetInt ("Truck2", 1);
		PlayerPrefs.SetInt ("Truck3", 1);
		PlayerPrefs.SetInt ("Level1", setUnLock);
		PlayerPrefs.SetInt ("Level2", setLock);
		PlayerPrefs.SetInt ("Level3", setLock);
		PlayerPrefs.SetInt ("Level4", setLock);
		PlayerPrefs.SetInt ("Level5", setLock);
		PlayerPrefs.SetInt ("Level6", setLock);
		PlayerPrefs.SetInt ("Level7", setLock);
		PlayerPrefs.SetInt ("Level8", setLock);
		PlayerPrefs.SetInt ("Level9", setLock);
		PlayerPrefs.SetInt ("Level10", setLock);
		// Setting isFirst to 1 keeps later starts from resetting progress.
		PlayerPrefs.SetInt ("isFirst", setLock);
		PlayerPrefs.SetInt ("Cash_Earned", 0);
		PlayerPrefsX.SetBool ("removeAds", true);
		print ("if is working");
		}
    }

    void Update()
    {
        
    }
}
