/*
 * Drives the level-selection screen: it finds a lock Image under each child of LRoot and shows it
 * as locked or unlocked from an int array saved under "HILLCLIMBLLOCK", where 0 means open and 1
 * means locked. Each level's Button is made interactable or not to match. Awake records the rest
 * positions of the animated widgets once, and each OnEnable rereads the saved locks, snaps every
 * widget back to its rest spot and slides it in with staggered iTween moves. The static
 * UnlockLevel, UnlockAllLevels and isUnlockAllLevels edit or test that same saved array, and Shop
 * calls isUnlockAllLevels to switch off purchase buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour
{
    /// <summary>
    /// Parent of the level buttons. Child i matches entry i of the saved lock array (level i+1),
    /// and each child must hold a child named "lock".
    /// </summary>
    public GameObject LRoot;

    /// <summary>
    /// Lock icons in LRoot's child order. The array is sized to Upgrade.totallevels in Awake, so
    /// LRoot must not have more children than that.
    /// </summary>
    private Image[] levels;


    public Sprite LockImg;
    public Sprite UnlockImg;

    public GameObject downstrip, rate, sub, fbl, fwl, uv, stt, topstrip, back, mg, head, coins, bg;


    /// <summary>
    /// Rest positions of the animated widgets, taken in Awake before any tween moves them. OnEnable
    /// resets to these, so a screen reopened mid-animation does not take a half-moved spot as its
    /// target.
    /// </summary>
    private Vector3 downstripTrans, rateTrans, subTrans, fblTrans, fwlTrans, uvTrans, sttTrans, topStripTrans, backTrans, mgTrans, headTrans, coinsTrans;

    public static SelectLevel obj;

    public GameObject levelsContent;
    public GameObject[] LevelSelectionObj;
    public Sprite[] levelSelectionImgs;
    public GameObject levelsView;
    List<Vector3> orgPoses = new List<Vector3>();

    void Awake()
    {

        downstripTrans = downstrip.transform.localPosition;
        rateTrans = rate.transform.localPosition;
        subTrans = sub.transform.localPosition;
        fblTrans = fbl.transform.localPosition;
        fwlTrans = fwl.transform.localPosition;
        uvTrans = uv.transform.localPosition;
        sttTrans = stt.transform.localPosition;

        topStripTrans = topstrip.transform.localPosition;
        backTrans = back.transform.localPosition;
        mgTrans = mg.transform.localPosition;
        headTrans = head.transform.localPosition;
        coinsTrans = coins.transform.localPosition;


        // Must exist before InitLevels, which fills it by index.
        levels = new Image[Upgrade.totallevels];

        InitLevels();
        InitLocks();
        obj = this;

        // Keeps each icon's starting local position, in the same order as levels.
        for (int i = 0; i < levels.Length; i++)
        {
            orgPoses.Add(levels[i].transform.localPosition);
        }
        for (int i = 0; i < LevelSelectionObj.Length; i++)
        {
            // Maps a 1-based shuffled level number onto the preview sprites and wraps when there
            // are fewer sprites than levels. With 5 sprites, value 7 gives (7-1)%5 = 1 and value 1
            // gives 0.
            int imgIndex = (Upgrade.shuffleLevelIndex[i] - 1) % levelSelectionImgs.Length;
            Debug.Log("lvlImgIndex=" + imgIndex);
            LevelSelectionObj[i].GetComponent<Image>().sprite = levelSelectionImgs[imgIndex];
        }
    }

    void OnEnable()
    {
        // Icons and lock states are reloaded on every opening, so levels unlocked through
        // UnlockLevel while the screen was hidden show up.
        InitLevels();
        InitLocks();

        float delay = 0.1f;
        float time = 0.6f;

        // Every widget below follows the same three steps: stop any running tween, put it back at
        // its rest position, then MoveFrom an offset so it animates from there back to the rest
        // position. The list slides in from x 1400 with no delay.
        iTween.Stop(levelsView);
        levelsView.transform.localPosition = Vector3.zero;
        iTween.MoveFrom(levelsView, iTween.Hash("x", 1400, "time", time, "delay", 0, "easeType", iTween.EaseType.easeOutSine));

        iTween.Stop(downstrip);
        downstrip.transform.localPosition = downstripTrans;
        // Bottom widgets rise from y -100 with starts 0.2 s apart: 0.1 s, 0.3 s, 0.5 s, 0.7 s, and
        // 0.9 s shared by fwl, uv and stt.
        iTween.MoveFrom(downstrip, iTween.Hash("y", -100, "time", time, "delay", delay, "easeType", iTween.EaseType.easeOutSine));

        iTween.Stop(rate);
        rate.transform.localPosition = rateTrans;
        iTween.MoveFrom(rate, iTween.Hash("y", -100, "time", time, "delay", delay + 0.2f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(sub);
        sub.transform.localPosition = subTrans;
        iTween.MoveFrom(sub, iTween.Hash("y", -100, "time", time, "delay", delay + 0.4f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(fbl);
        fbl.transform.localPosition = fblTrans;
        iTween.MoveFrom(fbl, iTween.Hash("y", -100, "time", time, "delay", delay + 0.6f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(fwl);
        fwl.transform.localPosition = fwlTrans;
        iTween.MoveFrom(fwl, iTween.Hash("y", -100, "time", time, "delay", delay + 0.8f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(uv);
        uv.transform.localPosition = uvTrans;
        iTween.MoveFrom(uv, iTween.Hash("y", -100, "time", time, "delay", delay + 0.8f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(stt);
        stt.transform.localPosition = sttTrans;
        iTween.MoveFrom(stt, iTween.Hash("y", -100, "time", time, "delay", delay + 0.8f, "easeType", iTween.EaseType.easeOutBack));

        float delay1 = 0.5f;
        iTween.Stop(topstrip);
        topstrip.transform.localPosition = topStripTrans;
        // Top widgets drop from y 1300, starting at 0.5 s, then 0.7 s for back, 0.9 s for mg and
        // head, and 1.0 s for coins.
        iTween.MoveFrom(topstrip, iTween.Hash("y", 1300, "time", time, "delay", delay1, "easeType", iTween.EaseType.easeOutSine));


        iTween.Stop(back);
        back.transform.localPosition = backTrans;
        iTween.MoveFrom(back, iTween.Hash("y", 1300, "time", time, "delay", delay1 + 0.2f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(mg);
        mg.transform.localPosition = mgTrans;
        iTween.MoveFrom(mg, iTween.Hash("y", 1300, "time", time, "delay", delay1 + 0.4f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(head);
        head.transform.localPosition = headTrans;
        iTween.MoveFrom(head, iTween.Hash("y", 1300, "time", time, "delay", delay1 + 0.4f, "easeType", iTween.EaseType.easeOutBack));

        iTween.Stop(coins);
        coins.transform.localPosition = coinsTrans;
        iTween.MoveFrom(coins, iTween.Hash("y", 1300, "time", time, "delay", delay1 + 0.5f, "easeType", iTween.EaseType.easeOutBack));

        if (SoundManager.obj)
        {
            // Puts bg_music_clip[1] on the first music source at once, looping per PlayMusicLoop.
            // PlayBgM does nothing while music is muted.
            SoundManager.obj.PlayBgM(SoundManager.obj.PlayMusicLoop, 0, 1);
        }

        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.BlankPage, false);
        }
    }


    /// <summary>
    /// Changes brightness, not alpha: it replaces V in HSV with val and keeps hue and saturation.
    /// Color.HSVToRGB returns an opaque colour, so any alpha the Image had becomes 1.
    /// </summary>
    void FadeBGAlpha(float val)
    {
        float H, S, V;
        var col = bg.GetComponent<Image>().color;
        Color.RGBToHSV(col, out H, out S, out V);
        V = val;
        bg.GetComponent<Image>().color = Color.HSVToRGB(H, S, V);
    }


    public void OnIconClick(int levelno)
    {
        // The chosen number is stored globally before the upgrade screen opens. OnEnable here also
        // passes GameManager.selectedlevel to the ad call.
        GameManager.selectedlevel = levelno;

        UIManager.Instance.ShowUpgrade();
    }


    void InitLevels()
    {
        for (int i = 0; i < LRoot.transform.childCount; i++)
        {
            // Finds the "lock" child by name under each level button. InitLocks later reaches the
            // Button through this Image's parent.
            levels[i] = LRoot.transform.GetChild(i).FindChild("lock").GetComponent<Image>();
        }
    }

    void InitLocks()
    {
        Debug.LogError("InitLocks total levls=" + Upgrade.totallevels + ":::levels length=" + levels.Length);
        // The call passes 1 as the default value and totallevels as the size. The array must be at
        // least as long as levels, because it is read by the same index.
        int[] lockstate = PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, Upgrade.totallevels);
        // Level 1 is always shown as open, but only in this local copy; nothing is saved here.
        lockstate[0] = 0;
        Debug.Log("locks length=" + lockstate.Length);
        // Values other than 0 or 1 leave that icon and button as they were.
        for (int i = 0; i < levels.Length; i++)
        {
            if (lockstate[i] == 0)
            {
                levels[i].sprite = UnlockImg;
                levels[i].transform.parent.GetComponent<Button>().interactable = true;
            }
            else if (lockstate[i] == 1)
            {
                levels[i].sprite = LockImg;
                levels[i].transform.parent.GetComponent<Button>().interactable = false;

            }

        }

    }


    /// <summary>
    /// no is 1-based, so UnlockLevel(3) clears index 2 and saves. Index 0 is cleared too, so every
    /// call also stores level 1 as open.
    /// </summary>
    public static void UnlockLevel(int no)
    {
        int[] lockstate = PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, Upgrade.totallevels);
        lockstate[0] = 0;
        lockstate[no - 1] = 0;
        PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", lockstate);
    }

    public static void UnlockAllLevels()
    {
        int[] lockstate = PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, Upgrade.totallevels);
        for (int i = 0; i < Upgrade.totallevels; i++)
        {
            lockstate[i] = 0;
        }
        PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", lockstate);
    }

    /// <summary>
    /// Returns true when no saved entry equals 1; entries holding any other value count as
    /// unlocked.
    /// </summary>
    public static bool isUnlockAllLevels()
    {
        int[] lockstate = PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, Upgrade.totallevels);
        for (int i = 0; i < lockstate.Length; i++)
        {
            if (lockstate[i] == 1)
            {
                return false;
            }
        }
        return true;
    }

    public void OnBackClick()
    {

        gameObject.SetActive(false);
        UIManager.Instance.ShowMenu();
    }
    public void OnVideo_200_Coins()
    {
    }
    public void OnCoinsClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowShop();
        // Registers this screen as the page to return to, which Shop.OnBackClick reopens through
        // OpenPreviousPage.
        UIManager.Instance.SavePrevPage(gameObject);
    }
}
