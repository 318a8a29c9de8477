/*
 * Shows the store. Each opening fills the price labels from PlayerPrefs strings keyed by
 * GirlGameConfigs.mee.skus, falling back to "Buy", disables purchase buttons that would buy
 * nothing new, and slides the back button and store list in. Buttons map by index to purchases: 0
 * removes ads, 1 unlocks levels, 2 vehicles and 3 both, and the same index goes to BUY. Back
 * returns to the page saved through UIManager.SavePrevPage.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public Text[] priceTexts;
    public GameObject backBtn, storeView;

    Vector3 backTrans;
    void Awake()
    {
        backTrans = backBtn.transform.localPosition;
    }
    void OnEnable()
    {
        // Label i reads skus[i], so skus needs at least as many entries as priceTexts. Labels stay
        // unchanged when GirlGameConfigs.mee is absent.
        for (int i = 0; i < priceTexts.Length; i++)
        {
            if (GirlGameConfigs.mee)
            {
                priceTexts[i].text =
                    PlayerPrefs.GetString(GirlGameConfigs.mee.skus[i], "Buy");
            }

        }
        checkBuyBtnEnable();


        iTween.Stop(backBtn);
        // Adds the parent's offset to the button's rest position (kept in Awake) before tweening,
        // so the button lands at that summed point on every opening.
        backBtn.transform.localPosition = new Vector3(backTrans.x +
           backBtn.transform.parent.transform.localPosition.x,
           backTrans.y + backBtn.transform.parent.transform.localPosition.y
           , 0);
        iTween.MoveFrom(backBtn, iTween.Hash("y", 1300, "time", 0.5f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutBack));


        iTween.Stop(storeView);
        storeView.transform.localPosition = Vector3.zero;
        iTween.MoveFrom(storeView, iTween.Hash("x", 1400, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutSine));


        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.BlankPage, false);
        }
    }


    /// <summary>
    /// Needs at least four price labels, each inside its purchase button. All four are shown first;
    /// buttons are then only switched off here.
    /// </summary>
    public void checkBuyBtnEnable()
    {
        priceTexts[0].transform.parent.gameObject.SetActive(true);
        priceTexts[1].transform.parent.gameObject.SetActive(true);
        priceTexts[2].transform.parent.gameObject.SetActive(true);
        priceTexts[3].transform.parent.gameObject.SetActive(true);

        // Only the exact string "true" counts as ads already removed.
        if (PlayerPrefs.GetString(GirlGameConfigs.NoAdsDone, "false") == "true")
        {
            priceTexts[0].transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
        if (Upgrade.isUnlockAllVehicles())
        {
            priceTexts[2].transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
        if (SelectLevel.isUnlockAllLevels())
        {
            priceTexts[1].transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
        // The combined pack is switched off only when both vehicles and levels are already fully
        // unlocked.
        if (Upgrade.isUnlockAllVehicles() && SelectLevel.isUnlockAllLevels())
        {
            priceTexts[3].transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
    }

    public void OnNoAdsClick()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.BUY(0, true);

        }

    }
    public void OnUnlockBikesClick()
    {
        if (GirlGameConfigs.mee)
        {
            // Purchase index 2 is used for vehicles and 1 for levels, as in the priceTexts order.
            GirlGameConfigs.mee.BUY(2, true);

        }


    }
    public void OnUnlockLevelsClick()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.BUY(1, true);

        }
    }
    public void OnUnlockBikesnLevelsClick()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.BUY(3, true);

        }
    }

    public void OnBackClick()
    {
        gameObject.SetActive(false);

        // Reopens the page stored by SavePrevPage, for example level selection when the shop was
        // reached through SelectLevel.OnCoinsClick.
        UIManager.Instance.OpenPreviousPage();

    }

}
