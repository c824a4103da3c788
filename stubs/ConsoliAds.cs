// Stand-in for the ConsoliAds ad SDK: no ads are shown, each call is logged.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex) { Debug.Log("ConsoliAds: interstitial " + sceneIndex); }
    public void HideBanner() { Debug.Log("ConsoliAds: banner hidden"); }
    public void LogScreen(string screenName) { Debug.Log("ConsoliAds: screen " + screenName); }
}
