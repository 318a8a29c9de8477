/*
 * Level-failed panel: on each enable it shows the selected level and the static failreason text,
 * animates its popup, buttons and strips into place, stops the player truck's sounds, starts the
 * looping music and requests a rotation ad. failreason is a static string that other scripts set
 * before this panel appears, for example FinishChecker's "Opponent won!". Replay and Home return
 * to the Menu scene after choosing which page it opens on. The video button grants coins through a
 * rewarded-video callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fail : MonoBehaviour {

	public Text freegamescount;
	public GameObject downstrip;
	public GameObject rate;
	public GameObject sub;
	public GameObject fbl;
	public GameObject fwl;
	public GameObject garrage;
	public GameObject lvls;
	public GameObject mg;
	public GameObject lvno;
	public GameObject coins;
	public GameObject watvid;
	public GameObject reply;
	public GameObject home;
    public GameObject topstrip;
    public GameObject cpopup;
    public GameObject licn, ricn;

	//Text
	public Text failreasonstatus;
	/// <summary>
	/// Static, so a value set by another script stays until it is set again; this class only reads
	/// it.
	/// </summary>
	public static string failreason="keep playing to win!";
	void Start () {
		
	}
	void OnEnable()
	{
		lvno.GetComponent<Text>().text = "LEVEL " + GameManager.selectedlevel;
		// ScaleFrom grows each item from zero to its set scale: the popup from 0 s, then replay at
		// 0.2 s and home at 0.4 s.
		iTween.ScaleFrom(cpopup, iTween.Hash("x", 0, "y", 0, "time", .75f, "delay", 0.0f, "easeType", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom(reply, iTween.Hash("x", 0, "y", 0, "time", 1f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom(home, iTween.Hash("x", 0, "y", 0, "time", 1f, "delay", 0.4f, "easeType", iTween.EaseType.easeOutBack));
		
		
		// Bottom items slide up from y -100 to their laid-out positions, each 0.2 s after the
		// previous one: downstrip starts at 0.8 s and lvls at 2.0 s.
		float downDelay=0.8f;
		iTween.MoveFrom(downstrip, iTween.Hash("y", -100, "time", 1f, "delay", downDelay, "easeType", iTween.EaseType.easeOutSine));
		iTween.MoveFrom(rate, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.2f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(sub, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.4f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(fbl, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.6f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(fwl, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.8f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(garrage, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+1f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(lvls, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+1.2f, "easeType", iTween.EaseType.easeOutBack));


        // Top items drop in from y 1200, starting at 1.0 s, with watvid last at 1.8 s.
        float topDelay=1f;
		iTween.MoveFrom(topstrip, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay, "easeType", iTween.EaseType.easeOutSine));
		iTween.MoveFrom(mg, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay+0.2f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(lvno, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay+0.4f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(coins, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay+0.6f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(watvid, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay+0.8f, "easeType", iTween.EaseType.easeOutBack));

        // Both side icons slide in together at 1.5 s, from just past the left edge (x -100) and
        // just past the right edge (Screen.width + 100).
        iTween.MoveFrom(licn, iTween.Hash("x", -100, "time", 1f, "delay", 1.5f, "easeType", iTween.EaseType.easeOutSine));
        iTween.MoveFrom(ricn, iTween.Hash("x", Screen.width+100, "time", 1f, "delay", 1.5f, "easeType", iTween.EaseType.easeOutSine));

		failreasonstatus.text = failreason;
		// FailChecker clears the static player on a crash, so sounds are stopped only while a
		// truck is still registered.
		if (TruckController.player) {
			TruckController.player.stopAllSounds ();
		}
		if (SoundManager.obj) {
			SoundManager.obj.PlayBgM (SoundManager.obj.PlayMusicLoop, 0,4);  
		}
        if (GirlGameConfigs.mee) {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.lf, false);
        }

    }
	public void MoreFreeGamesClick()
	{
		
	}
	public void CoinsClick()
	{
		
	}
	public void WatchVideo_50Click()
	{
        // The callback receives whether a video was shown; coins are added only when it is true.
        GirlGameConfigs.mee.showAnyRewardedVideoHere((result) => {
            if (result == true)
            {
                GameManager.AddCoins(GirlGameConfigs.mee.videoRewardCoinsToAdd);
            }
            else
            {
                Debug.Log("No video :P");
            }
        });
	}
	public void GameIconClick(int no)
	{
		if (no == 1) {
		    
		} else if (no == 2) {
			
		} else if (no == 3) {
			
		} else if (no == 4) {
			
		}
	}

	public void RateClick()
	{
		
	}
	public void ReplayClick()
	{
        // The static start page is set before the scene load so that it is already in place when
        // Menu loads.
        UIManager._startPage = pageToShow.levelselection;
        Application.LoadLevel("Menu");
	}
	public void HomeClick()
	{
        UIManager._startPage = pageToShow.menu;
        Application.LoadLevel("Menu");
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
	public void GarageClick()
	{
		
	}
	public void LevelsClick()
	{
		
	}
}
