/*
 * Waits Delay seconds, then starts one iTween rotation of this object using the axis, angle,
 * speed, time, easing and loop mode set in the inspector. StartAgainRotation runs that delayed
 * start again.
 */
using UnityEngine;
using System.Collections;

public class RotatoryLoop : MonoBehaviour {
    
    public string angleAxis = string.Empty;
    public float angle;

    public float time;

    public float speed;
    public float Delay;
    
    public iTween.EaseType easeType;
    public iTween.LoopType loopType;
    

    void Start()
    {
        StartCoroutine(rotationEffect());
    }//end start

    // Update is called once per frame
    void Update ()
    {
        
    }

    IEnumerator rotationEffect()
    {
        yield return new WaitForSeconds(Delay);
        // angleAxis is used as the hash key, so it must be a key RotateTo reads, such as "x", "y"
        // or "z".
        iTween.RotateTo(gameObject, iTween.Hash(angleAxis, angle, "speed", speed, "time", time,"easeType", easeType, "loopType", loopType));
    }

    public void StartAgainRotation()
    {
        StartCoroutine(rotationEffect());
    }

}//end class
