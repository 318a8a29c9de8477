using UnityEngine;
using UnityEngine.UI;

public class Header : MonoBehaviour {

	public Text _time;
	private int timersec;
	public Text startcounter;
	private bool timerstoped;
	public static Header obj;
	public GameObject freeCoinObj;
	private static GirlGameConfigs.ONVideoCallBack kr;

	void Awake(){
		obj = this;
	}

	public void ShowTime(int no) {
		// Only pads correctly for single-digit counts; 10 shows "010".
		startcounter.text = "0" + no;
		iTween.ScaleFrom(startcounter.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"easeType",iTween.EaseType.easeOutBack));
	}
	public void HideCounter() {
		startcounter.gameObject.SetActive (false);
	}
	/// <summary>
	/// Advances one second, redraws and reschedules itself via Invoke while not stopped. Example:
	/// 3725 seconds shows 01:02:05.
	/// </summary>
	public void RunTimer() {
		timersec += 1;
		int sec = timersec%60;
		int min = timersec/60;
		int hr = min/60;
	    _time.text =  string.Format("{0:00}:{1:00}:{2:00}",hr,min%60,sec);

		if (!timerstoped) {
			Invoke ("RunTimer",1.0f);
		}
	}
	public string GetFinishedTime() {
		int sec = timersec%60;
		int min = timersec/60;
		int hr = min/60;
		return string.Format("{0:00}:{1:00}:{2:00}",hr,min%60,sec);
	}
	public void StopTimer() {
		timerstoped = true;
	}
	/// <summary>
	/// Calls RunTimer directly, so resuming adds one second immediately; a tick still pending is
	/// cancelled first, so only one chain runs.
	/// </summary>
	public void ContinueTimer() {
		timerstoped = false;
		CancelInvoke ("RunTimer");
		RunTimer ();
	}

	public void WatchVideo_GetCoins()
	{
        GirlGameConfigs.mee.showAnyRewardedVideoHere(new GirlGameConfigs.ONVideoCallBack((bool result) =>
		{
			if (result)
			{
              GameManager.AddCoins(GirlGameConfigs.mee.videoRewardCoinsToAdd);
			}
			else
			{
				Debug.Log("No video :P");
			}
		}));
        if (freeCoinObj)
        {
            // Hidden as soon as the advert is requested, whether or not a reward follows.
            freeCoinObj.SetActive(false);
        }
	}
}
