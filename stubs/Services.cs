// Stand-ins for the outside services, not the services themselves: the ad network (ConsoliAds and the
// game's ConsoliGSSUtills calls), the billing service (GSSInAppPurchases) and the analytics service
// (CustomAnalytics). Nothing is shown, sold or sent: each call logs what it would do.
using System;
using UnityEngine;

public class ConsoliAds
{
    static readonly ConsoliAds instance = new ConsoliAds();
    public static event Action onRewardedVideoAdShownEvent;
    public static event Action onRewardedVideoAdCompletedEvent;
    public static ConsoliAds Instance { get { return instance; } }

    public string RateUsURL() { return "market://details"; }
    public string MoreFunURL() { return "market://search"; }
    public void LoadRewarded(int sceneIndex) { Debug.Log("[ads] load rewarded video " + sceneIndex); }

    /// <summary>The video plays to its end.</summary>
    internal static void PlayRewardedVideo()
    {
        Debug.Log("[ads] rewarded video played");
        if (onRewardedVideoAdShownEvent != null) onRewardedVideoAdShownEvent();
        if (onRewardedVideoAdCompletedEvent != null) onRewardedVideoAdCompletedEvent();
    }
}

public class ConsoliGSSUtills
{
    static bool adsRemoved { get { return PlayerPrefs.GetInt("RemoveAds") == 1; } }

    public static void showRewardedVideo() { ConsoliAds.PlayRewardedVideo(); }
    public static void removeAds() { PlayerPrefs.SetInt("RemoveAds", 1); }
    public static void showAd(int sceneIndex) { if (!adsRemoved) Debug.Log("[ads] interstitial " + sceneIndex); }
    public static void showBanner() { if (!adsRemoved) Debug.Log("[ads] banner shown"); }
    public static void hideBanner() { Debug.Log("[ads] banner hidden"); }
    public static void showExitAd() { if (!adsRemoved) Debug.Log("[ads] exit ad"); }
    public static void sendFeedbackEmail() { Debug.Log("[ads] feedback email"); }
}

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string Id);
    void PurchaseFailed(string Id);
}

/// <summary>Answers every purchase unpaid; only a test may have it answer the next one paid.</summary>
public class GSSInAppPurchases : MonoBehaviour
{
    [Serializable]
    public class SKU
    {
        public string ID;
    }

    public static GSSInAppPurchases instance;
    static bool nextPurchasePaid;

    public SKU[] SKUS =
    {
        new SKU { ID = "remove_ads" }, new SKU { ID = "unlock_all_vehicles" }, new SKU { ID = "unlock_all_levels" },
        new SKU { ID = "cash_5000" }, new SKU { ID = "cash_8000" }, new SKU { ID = "cash_12000" },
        new SKU { ID = "remove_damage" }, new SKU { ID = "double_time" }, new SKU { ID = "unlock_everything" },
    };

    void Awake() { instance = this; }

    internal static void PayNextPurchase() { nextPurchasePaid = true; }

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        bool paid = nextPurchasePaid;
        nextPurchasePaid = false;
        Debug.Log("[billing] " + id + (paid ? " paid" : " not paid"));
        if (paid) listener.PurchaseSuccessful(id);
        else listener.PurchaseFailed(id);
    }
}

public class CustomAnalytics
{
    public static void logLevelStarted(string name, string value) { Debug.Log("[analytics] level started " + name + " " + value); }
    public static void logLevelFailed(string name, string value) { Debug.Log("[analytics] level failed " + name + " " + value); }
    public static void logLevelCompleted(string name, string value) { Debug.Log("[analytics] level completed " + name + " " + value); }
    public static void logDesignEvent(string name) { Debug.Log("[analytics] " + name); }
}

/// <summary>Stand-in for a camera image effect of the renderer: nothing of its own.</summary>
public class CameraFilterPack_Atmosphere_Rain_Pro_3D : MonoBehaviour { }
