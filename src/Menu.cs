/*
 * Drives the main menu's intro animation and routes its button clicks to other pages. Awake
 * records each widget's resting local position. Start then snaps every widget back to that rest
 * point and uses iTween "from" tweens so strips, icons and buttons slide or pop in from off-screen
 * in staggered waves. All buttons stay non-interactable until Activate runs. The click handlers
 * hand navigation to UIManager and hide this menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Menu : MonoBehaviour
{

    /// <summary>
    /// Scene references to the animated widgets; each must be assigned, or Awake throws when it
    /// reads its transform.
    /// </summary>
    public GameObject leftstrip, rightstrip, downstrip, rate,sub, fbl, fwl, uv,stt, topstrip, mg, lb, ach, coins, title, bg;
    public GameObject playbtn;
    /// <summary>
    /// Rest positions captured in Awake, used as the end point of every intro tween.
    /// </summary>
    Vector3 leftStripTrans, rightStripTrans, downstripTrans, rateTrans, subTrans,fblTrans, fwlTrans,uvTrans,sttTrans,topStipTrans, mgTrans, lbTrans, achTrans, coinsTrans;

    private void Awake()
    {
        // Runs before the capture below, so the second value printed is still the field's default
        // zero vector.
        Debug.Log("leftStrip localPosition=" + leftstrip.transform.localPosition + "leftStripTrans=" + leftStripTrans);
        leftStripTrans = leftstrip.transform.localPosition;
        rightStripTrans = rightstrip.transform.localPosition;
        downstripTrans = downstrip.transform.localPosition;
        rateTrans = rate.transform.localPosition;
        subTrans = sub.transform.localPosition;
        fblTrans = fbl.transform.localPosition;
        fwlTrans = fwl.transform.localPosition;
        uvTrans = uv.transform.localPosition;
        sttTrans = stt.transform.localPosition;
        topStipTrans = topstrip.transform.localPosition;
        mgTrans = mg.transform.localPosition;
        lbTrans = lb.transform.localPosition;
        achTrans = ach.transform.localPosition;
        coinsTrans = coins.transform.localPosition;
    }

    void Start()
    {
        // Tweens a number from 0 to 1 over 3 seconds and passes each value to FadeBGAlpha, so the
        // background brightens from black.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "FadeBGAlpha", "delay", 0f, "time", 3f));

        // Stopping any running tween and restoring the scale first makes ScaleFrom animate toward
        // full size, not toward a half-animated scale.
        iTween.Stop(title);
        title.transform.localScale = Vector3.one;
        iTween.ScaleFrom(title, iTween.Hash("x", 0, "y", 0, "time", 2f, "delay", 1.2f, "easeType", iTween.EaseType.easeOutElastic));


        //Strips
        iTween.Stop(leftstrip);
        leftstrip.transform.localPosition = leftStripTrans;
        // MoveFrom jumps the strip to x = -100 and eases it back to its rest point. No islocal is
        // given, so iTween reads the x as a world coordinate.
        iTween.MoveFrom(leftstrip, iTween.Hash("x", -100, "time", 1f, "delay", 2f, "easeType", iTween.EaseType.easeOutSine));

        iTween.Stop(rightstrip);
        rightstrip.transform.localPosition = rightStripTrans;
        iTween.MoveFrom(rightstrip, iTween.Hash("x", Screen.width + 100, "time", 1f, "delay", 2f, "easeType", iTween.EaseType.easeOutSine));


        //Icons
        float iconDelay = 1f;
        iTween.Stop(downstrip);
        downstrip.transform.localPosition = downstripTrans;
        iTween.MoveFrom(downstrip, iTween.Hash("y", -100, "time", 1f, "delay", iconDelay, "easeType", iTween.EaseType.easeOutSine));

        iTween.Stop(rate);
        rate.transform.localPosition = rateTrans;
        iTween.MoveFrom(rate, iTween.Hash("y", -100, "time", 1f, "delay", iconDelay + 0.2f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(sub);
        sub.transform.localPosition = subTrans;
        iTween.MoveFrom(sub, iTween.Hash("y", -100, "time", 1f, "delay", iconDelay + 0.4f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(fbl);
        fbl.transform.localPosition = fblTrans;
        iTween.MoveFrom(fbl, iTween.Hash("y", -100, "time", 1f, "delay", iconDelay + 0.6f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(fwl);
        fwl.transform.localPosition = fwlTrans;
        iTween.MoveFrom(fwl, iTween.Hash("y", -100, "time", 1f, "delay", iconDelay + 0.8f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(uv);
        uv.transform.localPosition = uvTrans;
        iTween.MoveFrom(uv, iTween.Hash("y", -100, "time", 1f, "delay", iconDelay + 1f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(stt);
        stt.transform.localPosition = sttTrans;
        // Unlike the other icons, this one uses islocal and starts 100 units above its own rest
        // height instead of a fixed coordinate.
        iTween.MoveFrom(stt, iTween.Hash("y", stt.transform.localPosition.y + 100, "time", 1f, "delay", iconDelay + 1.2f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));

        //Buttons
        float btnDelay = 1f;
        iTween.Stop(topstrip);
        topstrip.transform.localPosition = topStipTrans;
        iTween.MoveFrom(topstrip, iTween.Hash("y", 1300, "time", 1f, "delay", btnDelay, "easeType", iTween.EaseType.easeOutSine));

        iTween.Stop(mg);
        mg.transform.localPosition = mgTrans;
        iTween.MoveFrom(mg, iTween.Hash("y", 1500, "time", 1f, "delay", btnDelay + 0.4f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(lb);
        lb.transform.localPosition = lbTrans;
        iTween.MoveFrom(lb, iTween.Hash("y", 1500, "time", 1f, "delay", btnDelay + 0.6f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(ach);
        ach.transform.localPosition = achTrans;
        iTween.MoveFrom(ach, iTween.Hash("y", 1500, "time", 1f, "delay", btnDelay + 0.8f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(coins);
        coins.transform.localPosition = coinsTrans;
        iTween.MoveFrom(coins, iTween.Hash("y", 1500, "time", 1f, "delay", btnDelay + 1f, "easeType", iTween.EaseType.easeOutBack));


        //Play
        iTween.ScaleFrom(playbtn, iTween.Hash("x", 0, "y", 0, "time", 2f, "delay", 2f, "easeType", iTween.EaseType.easeOutElastic));

        // Disables every Button under the menu so clicks during the intro are ignored.
        this.SetButtonsInteractable(this.gameObject, false);

        // Re-enables them 3.5 s later, after the icon and button tweens end at 3.2 and 3.0 s,
        // though the 4 s play-button scale is still running.
        Invoke("Activate", 3.5f);
    }
    /// <summary>
    /// On the first show OnEnable runs before Start, so Start's disable still wins until the
    /// delayed Activate. On later re-enables Start does not run again, so buttons are usable
    /// immediately and no intro replays.
    /// </summary>
    void OnEnable()
    {
        this.SetButtonsInteractable(this.gameObject, false);
        Activate();
        // Both singletons are checked first, so the menu still works in a scene without them.
        if (SoundManager.obj)
            SoundManager.obj.PlayBgM(SoundManager.obj.PlayMusicLoop, 0.2f, 0);
        if (GirlGameConfigs.mee)
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.menu, false);
    }

    /// <summary>
    /// Keeps the current hue and saturation and replaces only the HSV value (brightness) with the
    /// tweened number.
    /// </summary>
    void FadeBGAlpha(float val)
    {
        float h, s, v;
        Color col = bg.GetComponent<Image>().color;
        Color.RGBToHSV(col, out h, out s, out v);
        v = val;
        bg.GetComponent<Image>().color = Color.HSVToRGB(h, s, v);
    }

    /// <summary>
    /// Depth-first recursion over the whole hierarchy, inactive children included, setting
    /// interactable on every Button it finds.
    /// </summary>
    void SetButtonsInteractable(GameObject g, bool val)
    {
        Button b = g.GetComponent<Button>();
        if (b)
            b.interactable = val;

        if (g.transform.childCount > 0)
        {
            for (int i = 0; i < g.transform.childCount; i++)
            {
                SetButtonsInteractable(g.transform.GetChild(i).gameObject, val);
            }
        }
    }
    void Activate()
    {
        SetButtonsInteractable(this.gameObject, true);
        playbtn.SetActive(true);
    }

    public Text moregamescount;
    /// <summary>
    /// Write-only: assigning a string updates the more-games counter label.
    /// </summary>
    public string MoreGamesCount
    {
        set
        {
            moregamescount.text = value;
        }
    }

    /// <summary>
    /// Hands off to the level-selection page and hides this menu.
    /// </summary>
    public void OnPlayClick()
    {
        UIManager.Instance.ShowLevelSelection();
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// The handlers from here through UnlockAllVehicleClick have empty bodies, so buttons bound to
    /// them do nothing.
    /// </summary>
    public void OnLeaderboardsClick()
    {
    }
    public void OnAchievementsClick()
    {
    }
    public void GameIconClick(int no)
    {
    }
    public void MoreFreeGamesClick()
    {
    }

    public void CoinsClick()
    {
    }

    public void RateUsClick()
    {
    }
    public void SubscribeClick()
    {
    }
    public void FBLikeClick()
    {
    }
    public void FollowClick()
    {
    }

    public void UnlockAllVehicleClick()
    {
    }

    /// <summary>
    /// Static, so the value outlives this menu object and is shared by every instance.
    /// </summary>
    public static bool isFromMenu = false;

    public void OnSettingClick(bool openFrom)
    {
        // Stored before ShowSettings so the flag is already set while the settings page opens.
        isFromMenu = openFrom;
        UIManager.Instance.ShowSettings();
        this.gameObject.SetActive(false);
    }

    public void OnShopClick()
    {
        UIManager.Instance.ShowShop();
        this.gameObject.SetActive(false);
        // Recorded after hiding, so the saved previous page is this (now inactive) menu object.
        UIManager.Instance.SavePrevPage(this.gameObject);
    }

    /// <summary>
    /// Empty handlers.
    /// </summary>
    public void On_Click(){}
    public void Off_Click(){}
}
