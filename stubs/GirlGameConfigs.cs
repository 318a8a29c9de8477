// Plain stand-in for the publisher's ads, billing and share SDK (not the SDK): it sits on the
// persistent services object beside CallBAcksVideoInapps. No ad is shown, every video counts as
// watched, a purchase answers unpaid (no purchase callback) and a promo code is refused.
using UnityEngine;

public enum AdsPageType { menu, BlankPage, upgradeOrLevelSelection, ingame, prelf, lf, lc }

public enum GTARewardType { videoRewardCoins, videoRewardCoinsDouble, unlockWeapon, unlockmissions, fullhealthresume }

public class GirlGameConfigs : MonoBehaviour
{
    public delegate void ONVideoCallBack(bool result);

    public static GirlGameConfigs mee;
    public static string NoAdsDone = "NoAdsDone";
    public static string discountID = "discount_pack";
    public static bool no4Popups;
    public static GTARewardType currentRewardDetrails;
    public static AdsPageType currentPageType;

    public string[] skus = { "remove_ads", "unlock_all_levels", "unlock_all_vehicles", "unlock_levels_and_vehicles", "free_resumes" };
    public int videoRewardCoinsToAdd = 50;

    void Awake()
    {
        mee = this;
    }

    public void showRotationAds(int level, AdsPageType pageType, bool force)
    {
        currentPageType = pageType;
        Debug.Log("Ads: no ad shown on " + pageType + " (level " + level + ")");
    }

    public void showAnyRewardedVideoHere(ONVideoCallBack callBack)
    {
        Debug.Log("Ads: rewarded video reported as watched");
        callBack(true);
    }

    public void BUY(int index, bool consume)
    {
        Debug.Log("Billing: " + skus[index] + " not bought, no store here");
        jarToast("Purchase failed..!");
    }

    public void shareFB(string message)
    {
        Debug.Log("Share: nothing shared, no share service here");
    }

    public void usePromoCode(string prompt)
    {
        Debug.Log("Promo code: " + prompt);
        gameObject.SendMessage("onPromoCodeCallBack", "no");
    }

    public static void jarToast(string message)
    {
        Debug.Log("Toast: " + message);
    }
}
