// Stand-in for the Chartboost ad SDK: caching readies one interstitial, a show (only logged) uses it up.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static bool cached;

        public static bool hasInterstitial(CBLocation location) { return cached; }
        public static void cacheInterstitial(CBLocation location) { cached = true; }
        public static void showInterstitial(CBLocation location)
        {
            if (cached) Debug.Log("Chartboost: interstitial");
            cached = false;
        }
    }
}
