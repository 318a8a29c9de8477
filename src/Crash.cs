/*
 * Drives the crash popup. On enable it scales in its elements, silences the player's truck and may
 * show an ad. Its buttons resume the level, buy unlimited resumes, play a rewarded video to
 * resume, or close to the fail screen. Awake stores the instance in a static field for other code.
 */
using UnityEngine;

public class Crash : MonoBehaviour
{
    public GameObject Head;
    public static Crash obj;
    public GameObject popup,close,freeResumeBtn;
    public static bool _crashrf = true;
    void Awake()
    {
        obj = this;
    }
    void OnEnable()
    {
        iTween.ScaleFrom(popup, iTween.Hash("x", 0, "y", 0, "time", .5f, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleFrom(Head.gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutBack));
        iTween.ScaleFrom(close, iTween.Hash("x", 0, "y", 0, "time", .5f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutBack));

        freeResumeBtn.SetActive(false);
        // With unlimited resumes saved, the free-resume button replaces the popup.
        if (PlayerPrefsX.GetBool("unlimitedResumes"))
        {
            freeResumeBtn.SetActive(true);
            popup.SetActive(false);
        }
        if (TruckController.player != null)
        {
            TruckController.player.stopAllSounds();
        }

        if (GirlGameConfigs.mee != null)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.prelf, false);
        }
    }
    public void ResumeLevelClick()
    {
        // Restarts the player 15 units back and 10 units up from where the crash happened, then
        // hides the UI.
        GameManager.obj.RestartPlayer(GameManager.obj.GetPlayer().transform.position - new Vector3(15, -10, 0));
        UIManager.Instance.HideAll();
        if (TruckController.player != null)
        {
            TruckController.player.playAllSounds();
        }
    }
    public void UnlockFreeResumesClick()
    {
        GirlGameConfigs.mee.BUY(4, true);
    }
    public void FreeResumesSuccess()
    {
        ResumeLevelClick();
        // The flag is saved after resuming, so later crashes show the free-resume button.
        PlayerPrefsX.SetBool("unlimitedResumes", true);
    }
    public void OnCloseClick()
    {
        UIManager.Instance.ShowFail();
    }
    public void WatchVideoToResume()
    {
        GirlGameConfigs.mee.showAnyRewardedVideoHere((result) =>
        {
            if (result == true)
            {
                ResumeLevelClick();
            }
            else
                Debug.Log("No video :P");

        });
    }
}
