/*
 * Trigger handler on a truck that turns what it hits into level results on the GamePlay_5
 * component of the "GamePlay" object. Reaching the finish cube completes or fails the level,
 * depending on selected_Level and the coin count. Coins raise the counter and cash and are
 * destroyed, and stones or fire fail the level.
 */
using UnityEngine;

public class Truck_G5 : MonoBehaviour
{
    GameObject gamePlay;
    // Use this for initialization
    void Start ()
    {
        // Looked up once, so an object named "GamePlay" must exist at start for the later
        // GetComponent calls to work.
        gamePlay = GameObject.Find("GamePlay");
    }//end start
	
	// Update is called once per frame
	void Update ()
    {
	
	}//end update

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("Cube_finishPoint"))
        {

           
       // check what is coin counter if level is 1 then and 6
            print("in finished");
            // Levels 1 and 6 need exactly 5 coins. The check uses ==, so 4 coins fail, and so
            // would 6.
            if ( GameManager.Instance.selected_Level==1 || GameManager.Instance.selected_Level == 6)
            {
                print("111111");
                if (gamePlay.GetComponent<GamePlay_5>().coinCounter == 5)
                {
                    print(gamePlay.GetComponent<GamePlay_5>().coinCounter + string.Empty);
                    gamePlay.GetComponent<GamePlay_5>().levelComplete();
                }
                else
                {
                    print(gamePlay.GetComponent<GamePlay_5>().coinCounter + string.Empty);
                    gamePlay.GetComponent<GamePlay_5>().levelFail();
                }
            }
            // if level is 2,3,4,7
            else if(GameManager.Instance.selected_Level==2 || GameManager.Instance.selected_Level==3 || GameManager.Instance.selected_Level == 4 || GameManager.Instance.selected_Level == 7)
            {
                print("22222");
                // Levels 2, 3, 4 and 7 need exactly 10 coins at the finish.
                if (gamePlay.GetComponent<GamePlay_5>().coinCounter == 10)
                {
                    print(gamePlay.GetComponent<GamePlay_5>().coinCounter + string.Empty);
                        gamePlay.GetComponent<GamePlay_5>().levelComplete();
                    }
                   else
                     {
                         gamePlay.GetComponent<GamePlay_5>().levelFail();

                }

            }
            // if level is 5 or 8 then only take finished point
            else if (GameManager.Instance.selected_Level == 5 || GameManager.Instance.selected_Level == 8)
            {
                gamePlay.GetComponent<GamePlay_5>().levelComplete();
            }

        }

        // checking for the coins
        else if (other.gameObject.name.Equals("coin"))
        {
            print("collision with coins");
            // The name must equal "coin" exactly, so copies named like "coin (1)" are not counted.
            gamePlay.GetComponent<GamePlay_5>().coinCounter++;
            gamePlay.GetComponent<GamePlay_5>().addCash();
            Destroy(other.gameObject);
        }else if (other.gameObject.tag.Equals("level3_stones"))
        {
            print("collision with stons");
            // A stone is matched by its tag, whereas the coin, fire and finish objects are matched
            // by name.
            gamePlay.GetComponent<GamePlay_5>().levelFail();
            // level fail
        }
        else if (other.gameObject.name.Equals("fire"))
        {
            print("collision with fire");
            gamePlay.GetComponent<GamePlay_5>().levelFail();
            // level fail
        }



    }//end trigger
}//end class
