using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class splash : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // timeScale is kept across scene loads, so it is reset here in case gameplay left it at 0.
        Time.timeScale = 1;
        // load the main menu after 2 seconds
        print("in splash start");
        // Invoke finds the method by name, so renaming GotoMaiMenu stops the scene change without
        // any error.
        Invoke("GotoMaiMenu", 2.0f);

    }//end start

    // Update is called once per frame
    void Update()
    {

    }//emd update

    public void GotoMaiMenu()
    {
        print("loading main menu");
        Application.LoadLevel("MainMenu");
    }//emd gotoMain

    // coroutine

    IEnumerator GoToMM()
    {
        print("loading main menu");
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevel("MainMenu");
    }//end coroutine
}//end class
