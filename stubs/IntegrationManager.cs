// Stand-in for the ads and in-app billing SDKs (not rebuilt): no store or ad network is reached, so
// no localized price is known, a purchase is never paid, and no ad is shown; a rewarded video counts
// as watched.
using UnityEngine;

public class IntegrationManager
{
    public static IntegrationManager Instance = new IntegrationManager ();

    public string getLocalizePrice (string sku) => string.Empty;

    public void Purchase_Consumable (string sku) => Debug.Log ("Purchase of " + sku + " not paid: no store is reached");

    public void SpecialAdsCalling () => Debug.Log ("No ad shown");

    public void ShowUnity_SkipableVideo () => Debug.Log ("No video ad shown");

    public void ShowRewardedVideo (System.Action onRewarded)
    {
        Debug.Log ("Rewarded video counted as watched");
        onRewarded ();
    }
}
