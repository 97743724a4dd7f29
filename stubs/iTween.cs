// Stand-in for the iTween animation library: RotateTo turns the object at once to the angle given under the
// axis name ("x", "y" or "z") in the hash; time, speed, easing and looping are not animated.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear }
    public enum LoopType { none }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        var angles = target.transform.eulerAngles;
        if (args["x"] is float x) angles.x = x;
        if (args["y"] is float y) angles.y = y;
        if (args["z"] is float z) angles.z = z;
        target.transform.eulerAngles = angles;
    }
}
