// Stand-in for Prime31's Android plug-ins (AdMobAndroid, GoogleIAB): no ad network or store is reached;
// each call only keeps the state that the game reads back.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class AdMobAndroid
    {
        public static bool interstitialReady;
        public static int interstitialsShown;
        public static int bannerRefreshes;
        public static bool bannerDestroyed;

        public static void requestInterstitial(string adUnitId) { interstitialReady = true; }

        public static bool isInterstitialReady() { return interstitialReady; }

        public static void displayInterstitial()
        {
            interstitialReady = false;
            interstitialsShown++;
        }

        public static void destroyBanner() { bannerDestroyed = true; }

        public static void refreshAd() { bannerRefreshes++; }
    }

    public static class GoogleIAB
    {
        public static readonly List<string> consumed = new List<string>();

        // The store answers with no owned items.
        public static void queryInventory(string[] skus) { Debug.Log("GoogleIAB queryInventory: " + string.Join(", ", skus)); }

        public static void consumeProduct(string sku) { consumed.Add(sku); }
    }
}
