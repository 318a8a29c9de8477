/*
 * Level-complete panel: on each enable it awards selectedlevel × 100 coins, fills in the level,
 * time and reward texts, and animates its widgets into place. It also stops truck sounds, unlocks
 * the next level, starts music and requests an ad. Replay and Next both return to the Menu scene's
 * level selection page. The video button adds coins through GirlGameConfigs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {

	public Text moregamescount;
	public Text levelno;
	public Text timetxt;
	public Text rewardtxt;
	public Text coinTxt;

	public GameObject downstrip;
	public GameObject rate;
	public GameObject sub;
	public GameObject fbl;
	public GameObject fwl;
	public GameObject garrage;
	public GameObject lvls;

	//UP Strip
	public GameObject upstrip;
	public GameObject mg;
	public GameObject lvlno;
	public GameObject coins;
	public GameObject watchvid;
	//Play
	public GameObject replay;
	public GameObject next;
	public GameObject watchdouble;
	//Center pop
	public GameObject centerpop;
	void Start () {
		
	}
	
	void OnEnable()
	{
		// The reward and texts are applied only when a Header exists; each enable adds the reward
		// again, so on level 3 every enable adds 300 coins.
		if (Header.obj) {
			levelno.text = "LEVEL " + GameManager.selectedlevel;
			timetxt.text = ": " + Header.obj.GetFinishedTime ();
			rewardtxt.text = ": "+GameManager.selectedlevel * 100;
			GameManager.AddCoins(GameManager.selectedlevel * 100);
			// Read after AddCoins, so the shown total includes this reward.
			coinTxt.text = "" + GameManager.Coins;
		}
		// Replay and next start growing at 1.1 s and 1.2 s, after the 1 s popup animation that
		// began at 0.1 s has ended.
		iTween.ScaleFrom(centerpop, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.1f, "easeType", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom(replay, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 1.1f, "easeType", iTween.EaseType.easeOutSine));
		iTween.ScaleFrom(next, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 1.2f, "easeType", iTween.EaseType.easeOutSine));
		// Top items drop in from y 1200, staggered 0.2 s apart from 0.2 s on, with watchvid last
		// at 1.0 s.
		float topDelay=0.2f;
		iTween.MoveFrom(upstrip, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay, "easeType", iTween.EaseType.easeOutSine));
		iTween.MoveFrom(mg, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay+0.2f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(coins, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay+0.6f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(watchvid, iTween.Hash("y", 1200, "time", 1f, "delay", topDelay+0.8f, "easeType", iTween.EaseType.easeOutBack));


		// Bottom items rise from y -100, staggered 0.2 s apart from 0.3 s on, so lvls starts at
		// 1.5 s.
		float downDelay=0.3f;
		iTween.MoveFrom(downstrip, iTween.Hash("y", -100, "time", 1f, "delay", downDelay, "easeType", iTween.EaseType.easeOutSine));
		iTween.MoveFrom(rate, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.2f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(sub, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.4f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(fbl, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.6f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(fwl, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+0.8f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(garrage, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+1f, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveFrom(lvls, iTween.Hash("y", -100, "time", 1f, "delay", downDelay+1.2f, "easeType", iTween.EaseType.easeOutBack));

		if (TruckController.player) {
			TruckController.player.stopAllSounds ();
		}
		// Unlocks the next level; the last level has none to unlock.
		if (GameManager.selectedlevel < Upgrade.totallevels)
			SelectLevel.UnlockLevel (GameManager.selectedlevel + 1);

		if (SoundManager.obj) {
			SoundManager.obj.PlayBgM (SoundManager.obj.PlayMusicLoop, 0, 3);  
		}
        if (GirlGameConfigs.mee) {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.lc, false);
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
	public void WatchVideoDoubleReward()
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
	public void GarageClick()
	{
		
	}
	public void LevelsClick()
	{

	}


	public void ReplayClick()
	{
        // The static start page is set before the scene load so that it is already in place when
        // Menu loads.
        UIManager._startPage = pageToShow.levelselection;
        Application.LoadLevel("Menu");
	}
	/// <summary>
	/// Opens the same level selection page as ReplayClick; OnEnable has already unlocked the next
	/// level.
	/// </summary>
	public void NextClick()
	{
        UIManager._startPage = pageToShow.levelselection;
        Application.LoadLevel("Menu");
    }

}
