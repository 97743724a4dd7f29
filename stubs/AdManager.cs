// Stand-in for the ad service (AdManager): there is no ad network here, so each ad it is asked for is printed.
using UnityEngine;

public static class AdManager
{
    public static void Ads() => Debug.Log("AdManager: interstitial ad shown");
    public static void VideoAds() => Debug.Log("AdManager: video ad shown");
}
