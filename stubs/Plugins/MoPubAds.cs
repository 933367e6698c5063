// Stand-in for the MoPub ad service: no ad network; each call prints what would be shown.
using UnityEngine;

public class MoPubBase
{
    public enum AdPosition { TopCenter }
}

public class MoPubAds : MoPubBase
{
    /// <summary>The PlayerPrefs key that the game sets to 1 once ads are bought away.</summary>
    public const string _RemoveAdString = "removeads";
    public const string _bannerAdUnitId = "banner-unit";
    public const string _interstitialOnStartId = "interstitial-start";
    public const string _interstitialOnSelectionId = "interstitial-selection";

    public static void initBanner(string adUnitId, AdPosition position) => Debug.Log("[Ads] init banner " + adUnitId + " at " + position);
    public static void showBanner(string adUnitId) => Debug.Log("[Ads] show banner " + adUnitId);
    public static void destroyBanner() => Debug.Log("[Ads] destroy banner");
    public static void loadAd(string adUnitId) => Debug.Log("[Ads] load " + adUnitId);
    public static void showAd(string adUnitId) => Debug.Log("[Ads] show " + adUnitId);
}
