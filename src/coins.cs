using UnityEngine;

public class coins : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
	}//end start
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        print("in trigger");
        // Destroys whatever enters this trigger, whatever its name or tag.
        Destroy(other.gameObject);
    }
}//end class
