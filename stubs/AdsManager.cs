// Stand-in for the game's ad service plug-in: no ad network; it says which ad was asked for.
using UnityEngine;

public class AdsManager
{
    private static readonly AdsManager manager = new AdsManager();

    public static AdsManager SharedObject()
    {
        return manager;
    }

    public void ShowAdmobInterstitial()
    {
        Debug.Log("ad: interstitial");
    }

    public void ShowBanner()
    {
        Debug.Log("ad: banner");
    }
}
