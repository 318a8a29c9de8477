/*
 * Runs the vehicle-upgrade screen. It shows one vehicle at a time from a reordered list, lets the
 * player step through them, and buys, shares for or selects the vehicle on screen. The 1-based
 * static showingvehicle is the shared cursor: each navigation or purchase path changes it, then
 * calls UpdateVehicleCost, CheckForShareBtn and SetVehicleDetails to redraw the price, the
 * buy/share buttons and the name. Unlock state lives in the PlayerPrefsX int array under
 * HILLDRIVEVEHUPG, one entry per vehicle, where 1 means unlocked. Awake caches panel positions so
 * OnEnable can reset them and replay its slide-in tweens each time the screen opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using System.Collections.Generic;
public class Upgrade : MonoBehaviour
{
	public GameObject Set3D;
	public Text freegamescount;
	public Text vehicleName;
	public Text totalcoins;
	public Button nextbtn;
	public Button prevbtn;
	public Text dispvehiclecost;
	public Text unlockstatus;
	public GameObject availableTxtObj;
	/// <summary>
	/// Display order of vehicle models. Awake overwrites every slot from defaultVehicles, so only
	/// the Inspector length matters, and that length is how many vehicles the screen pages through.
	/// </summary>
	public GameObject[] vehicles;
	/// <summary>
	/// Coin price per display slot, indexed by showingvehicle - 1; a price of 0 is shown as FREE.
	/// </summary>
	public int[] vehicleCost;
	
	/// <summary>
	/// Entry count read by the static isUnlockAllVehicles, which cannot reach the instance's
	/// vehicles.Length.
	/// </summary>
	public static int totalVehicles=10;
	public static int totallevels =15;
	/// <summary>
	/// Indexed by display slot (showingvehicle - 1), not by defaultVehicles order.
	/// </summary>
	private string[] names = {"The Annihilator","The Barbarian","Jolly Green Giant","Asphalt Assault","Iron Giant","Cannonball","The Butcher","Steamroller","Inferno","Wicked Wrecker"};
	/// <summary>
	/// Maps a 1-based level to the scene number to load: level 5 reads index 4 and loads scene 7.
	/// </summary>
	public static int[] shuffleLevelIndex = new int[15] {3,2,1,4,7,6,5,8,11,10,9,12,15,14,13};
	/// <summary>
	/// 1-based defaultVehicles numbers for each display slot: slot 0 holds 5, so it gets
	/// defaultVehicles[4].
	/// </summary>
	public static int[] shuffleTrucks = new int[10] { 5,4,2,6,7,9,1,10,3,8};
	/// <summary>
	/// 1-based number of the vehicle on screen. Being static, it outlives enables and instances
	/// until OnEnable resets it from GameManager.selectedvehicle.
	/// </summary>
	static int  showingvehicle;
	
	public GameObject striptop;
	public GameObject mg;
	public GameObject headd;
	public GameObject coins;
	public GameObject watchvidcons;
	public GameObject unlockAllVehicleBtn;
	public GameObject downstrip;
	public GameObject rate;
	public GameObject sub;
	public GameObject fbl;
	public GameObject fwl;
	public GameObject uv;
	public GameObject stt;
	public GameObject leftstrip;
	public GameObject rightstrip;
	public GameObject buttonsetup;
	
	public GameObject continueBtn;
	
	/// <summary>
	/// Layout positions captured in Awake. OnEnable restores each element to one of these before
	/// tweening, because iTween.MoveFrom animates toward the current position and an interrupted
	/// tween would leave a shifted target.
	/// </summary>
	Vector3 stripTopTrans;
	Vector3 mgTrans;
	Vector3 headdTrans;
	Vector3 coinsTrans;
	Vector3 watchvidconsTrans;
	Vector3 downStripTrans;
	Vector3 rateTrans;
	Vector3 subTrans;
	Vector3 fblTrans;
	Vector3 fwlTrans;
	Vector3 uvTrans;
	Vector3 sttTrans;
	Vector3 buttonSetupTrans;
	Vector3 leftStripTrans;
	Vector3 rightStripTrans;
	
	public GameObject buyBtn;
	public GameObject ShareBtn;
	/// <summary>
	/// 1-based vehicle numbers that are offered a share button instead of a buy button while
	/// locked.
	/// </summary>
	public List<int> shareVehicles;
	
	public GameObject[] defaultVehicles;
	
	void Awake()
	{
		Debug.Log("--------- upgrade Awake vehicles length="+vehicles.Length);
		for(int i=0; i < vehicles.Length ; i++)
		{
			// shuffleTrucks values are 1-based, hence the -1; vehicles.Length must not exceed the
			// 10 entries of shuffleTrucks.
			vehicles[i] = defaultVehicles[shuffleTrucks[i]-1];
		}
		stripTopTrans = striptop.transform.localPosition;
		mgTrans = mg.transform.localPosition;
		headdTrans = headd.transform.localPosition;
		coinsTrans = coins.transform.localPosition;
		watchvidconsTrans = watchvidcons.transform.localPosition;
		downStripTrans = downstrip.transform.localPosition;
		rateTrans = rate.transform.localPosition;
		subTrans = sub.transform.localPosition;
		fblTrans = fbl.transform.localPosition;
		fwlTrans = fwl.transform.localPosition;
		uvTrans = uv.transform.localPosition;
		sttTrans = stt.transform.localPosition;
		buttonSetupTrans = buttonsetup.transform.localPosition;
		leftStripTrans = leftstrip.transform.localPosition;
		rightStripTrans = rightstrip.transform.localPosition;
		
	}
	/// <summary>
	/// Assigned in Start, so it is still null during the first OnEnable.
	/// </summary>
	public static Upgrade Instance;
	void Start()
    {
		Debug.Log("--------- upgrade Start");
		Instance = this;
		// Unity calls Start after the first OnEnable, so on the first opening this runs after
		// CheckForShareBtn and leaves the share button hidden.
		ShareBtn.SetActive(false);
    }
	
	/// <summary>
	/// A share-listed vehicle that is still locked shows Share in place of Buy; once unlocked, or
	/// for any unlisted vehicle, Buy shows. Unlike most readers, it takes entry 0 as stored rather
	/// than forcing it to 1.
	/// </summary>
	void CheckForShareBtn()
	{
		if(shareVehicles.Contains(showingvehicle))
		{
			Debug.Log("------------ checkForShareBtn");
			int[] locks = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);
			if(locks[showingvehicle-1] == 1)
			{
				ShareBtn.SetActive(false);
				buyBtn.SetActive(true);
			}
			else
			{
				ShareBtn.SetActive(true);
				buyBtn.SetActive(false);
			}
			UpdateVehicleCost();
		}
		else
		{
			buyBtn.SetActive(true);
			ShareBtn.SetActive(false);
		}
	}
	void OnEnable()
    {
		Debug.Log("--------- upgrade OnEnable");
		if (Set3D != null)
        {
            Set3D.SetActive(true);
        }
		// The screen opens on the vehicle currently selected in GameManager.
		showingvehicle= GameManager.selectedvehicle;
		if(vehicles.Length>0)
			vehicles[0].transform.parent.gameObject.SetActive(true);
		for(int i=0; i < vehicles.Length ; i++)
		{
			if(i== showingvehicle-1)
				vehicles[i].SetActive(true);
			else
				vehicles[i].SetActive(false);
		}
		
		// Arrow state: vehicle 1 disables prev, and the last vehicle (10 of 10) disables next.
		// Only Button.enabled changes, so the arrows stay visible.
		if(showingvehicle <=1)
		{
			prevbtn.enabled = false;
			nextbtn.enabled = true;
		}
		else if(showingvehicle >= vehicles.Length)
		{
			prevbtn.enabled = true;
			nextbtn.enabled = false;
			
		}
		else{
			prevbtn.enabled = true;
			nextbtn.enabled = true;
		}
		// The price is redrawn before CheckForShareBtn, which redraws it again for share-listed
		// vehicles.
		UpdateVehicleCost();
		CheckForShareBtn();
		SetVehicleDetails();
		
		
		// Each panel is stopped, reset to its cached spot, then slid in from an offset. Rising
		// delays make the top items arrive one after another, and the bottom group follows from
		// 0.2 seconds.
		float delay = 0f;
		float time = 0.7f;
		iTween.Stop(striptop);
		striptop.transform.localPosition = stripTopTrans;
		iTween.MoveFrom(striptop, iTween.Hash("y", 1300, "time", time, "delay", delay, "easeType", iTween.EaseType.easeOutSine));
		
		iTween.Stop(mg);
		mg.transform.localPosition = mgTrans;
		iTween.MoveFrom(mg, iTween.Hash("y", 1300, "time", time, "delay", (delay + 0.2f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(headd);
		headd.transform.localPosition = headdTrans;
		iTween.MoveFrom(headd, iTween.Hash("y", 1300, "time", time, "delay", (delay + 0.3f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(coins);
		coins.transform.localPosition = coinsTrans;
		iTween.MoveFrom(coins, iTween.Hash("y", 1300, "time", time, "delay", (delay + 0.4f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(watchvidcons);
		watchvidcons.transform.localPosition = watchvidconsTrans;
		// When this slide ends, videoBtnAnim starts an endless pulse on the button.
		iTween.MoveFrom(watchvidcons, iTween.Hash("y", 1300, "time", time, "delay", (delay + 0.5f), "easeType", iTween.EaseType.easeOutBack,"OnComplete","videoBtnAnim","OnCompleteTarget",gameObject ));
		
		iTween.Stop(unlockAllVehicleBtn);
		// Scale is reset before ScaleFrom, since ScaleFrom grows back to whatever scale the object
		// has now.
		unlockAllVehicleBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom(unlockAllVehicleBtn, iTween.Hash("x", 0,"y",0,"time", time, "delay", (delay + 0.6f), "easeType", iTween.EaseType.easeOutBack,"OnComplete","unlockAllBtnAnim","OnCompleteTarget",gameObject ));
		
		delay = 0.2f;
		iTween.Stop(downstrip);
		downstrip.transform.localPosition = downStripTrans;
		iTween.MoveFrom(downstrip, iTween.Hash("y", -100, "time", time, "delay", delay, "easeType", iTween.EaseType.easeOutSine));
		
		iTween.Stop(rate);
		rate.transform.localPosition = rateTrans;
		iTween.MoveFrom(rate, iTween.Hash("y", 1000, "time", time, "delay", (delay+0.1f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(sub);
		sub.transform.localPosition = subTrans;
		iTween.MoveFrom(sub, iTween.Hash("y", -100, "time", time, "delay", (delay + 0.2f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(fbl);
		fbl.transform.localPosition = fblTrans;
		iTween.MoveFrom(fbl, iTween.Hash("y", -100, "time", time, "delay", (delay + 0.4f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(fwl);
		fwl.transform.localPosition = fwlTrans;
		iTween.MoveFrom(fwl, iTween.Hash("y", -100, "time", time, "delay", (delay + 0.3f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(uv);
		uv.transform.localPosition = uvTrans;
		iTween.MoveFrom(uv, iTween.Hash("y", -100, "time", time, "delay", (delay + 0.4f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(stt);
		stt.transform.localPosition = sttTrans;
		iTween.MoveFrom(stt, iTween.Hash("y", -100, "time", time, "delay", (delay + 0.5f), "easeType", iTween.EaseType.easeOutBack));
		
		iTween.Stop(buttonsetup);
		buttonsetup.transform.localPosition = buttonSetupTrans;
		iTween.MoveFrom(buttonsetup, iTween.Hash("y", -100, "time", 1.0f, "delay", (delay + 0.5f), "easeType", iTween.EaseType.easeOutSine));
		
		iTween.Stop(prevbtn.gameObject);
		prevbtn.gameObject.transform.localScale = Vector3.one;
		iTween.ScaleFrom(prevbtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", (delay + 0.9f), "easeType", iTween.EaseType.easeOutSine));
		
		iTween.Stop(nextbtn.gameObject);
		// The next arrow is drawn mirrored by an x scale of -1, so its reset scale keeps that
		// flip.
		nextbtn.gameObject.transform.localScale = new Vector3(-1,1,1);
		iTween.ScaleFrom(nextbtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", (delay + 0.9f), "easeType", iTween.EaseType.easeOutSine));
		
		iTween.Stop(continueBtn);
		continueBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom(continueBtn, iTween.Hash("x", 0, "y", 0, "time", (time/2.0f), "delay", (delay + 1.0f), "easeType", iTween.EaseType.spring));
		
		iTween.Stop(leftstrip);
		leftstrip.transform.localPosition = leftStripTrans;
		iTween.MoveFrom(leftstrip, iTween.Hash("x", -100, "time", time, "delay", (delay + 1.0f), "easeType", iTween.EaseType.easeOutSine));
		
		iTween.Stop(rightstrip);
		rightstrip.transform.localPosition = rightStripTrans;
		// The right strip enters from 100 units past the screen width.
		iTween.MoveFrom(rightstrip, iTween.Hash("x", Screen.width+100, "time", time, "delay", (delay + 1.0f), "easeType", iTween.EaseType.easeOutSine));
		
		if (SoundManager.obj) {
			SoundManager.obj.PlayBgM(SoundManager.obj.PlayMusicLoop,0,2);
		}
		
		if (GirlGameConfigs.mee) {
			GirlGameConfigs.mee.showRotationAds (GameManager.selectedlevel, AdsPageType.upgradeOrLevelSelection, false);
		}
    }
	
	void videoBtnAnim()
	{
		Debug.Log("watchVideoBtn");
		// Ping-pongs between the current scale and 1.1, 0.5 seconds each way, until iTween.Stop is
		// called on the button.
		iTween.ScaleTo(watchvidcons, iTween.Hash("x", 1.1f,"y",1.1f, "time", 0.5f, "easetype",iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
	}
	
	void unlockAllBtnAnim()
	{
		Debug.Log("watchVideoBtn");
		iTween.ScaleTo(unlockAllVehicleBtn, iTween.Hash("x", 1.1f,"y",1.1f, "time", 0.5f, "easetype",iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
	}
    /// <summary>
    /// Hides the 3D vehicle set whenever this page is deactivated, including through OnBackClick
    /// and the shop or settings buttons.
    /// </summary>
    void OnDisable()
    {
        if (Set3D != null)
        {
            Set3D.SetActive(false);
        }
    }
	
	/// <summary>
	/// Redraws the coin total, then for the shown vehicle either the available marker with
	/// Continue, or the locked status with its price. The FREE check runs after both branches, but
	/// only the locked branch writes the price.
	/// </summary>
	void UpdateVehicleCost()
	{
		Debug.Log("update vehicleCost 11111");
		totalcoins.text = GameManager.Coins.ToString();
		int[] locks = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);
		// Vehicle 1 counts as unlocked whatever is stored; this copy is not saved.
		locks[0] = 1;	
		if (locks[showingvehicle-1] == 1)
		{
			Debug.Log("update vehicleCost 222222="+continueBtn.transform.localScale);
			availableTxtObj.gameObject.SetActive(true);
			unlockstatus.gameObject.SetActive(false);
			dispvehiclecost.gameObject.SetActive(false);
			continueBtn.SetActive(true);
		}
		else
		{
			Debug.Log("update vehicleCost 4444444="+continueBtn.transform.localScale);
			unlockstatus.gameObject.SetActive(true);
			dispvehiclecost.gameObject.SetActive(true);
			dispvehiclecost.text = vehicleCost[showingvehicle - 1].ToString();
			availableTxtObj.gameObject.SetActive(false);
			print("Text Updated");
			continueBtn.SetActive(false);
		}
		if (dispvehiclecost.text == "0")
		{
			dispvehiclecost.text = "FREE";
		}		
	}
	
	/// <summary>
	/// Example: with 500 coins and a locked vehicle costing 300, coins drop to 200 and Unlock saves
	/// it. With 200 coins the shop opens, with this page recorded to return to. For an unlocked
	/// vehicle, both branches are skipped.
	/// </summary>
	public void UnlockVehicleClick()
	{		
		print("button clickeed cost : " + vehicleCost[showingvehicle - 1]+":::unlocktxt="+unlockstatus.text);
		int[] locks = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);
		locks[0] = 1;
		if (GameManager.Coins >= vehicleCost[showingvehicle - 1] && locks[showingvehicle - 1] == 0)
		{
			GameManager.Coins -= vehicleCost[showingvehicle - 1];
			Unlock();	
			totalcoins.text = GameManager.Coins.ToString();
			UIManager.SetAllCashTexts();
		}
		else if(GameManager.Coins < vehicleCost[showingvehicle - 1] && locks[showingvehicle - 1] == 0)
		{
			UIManager.Instance.SavePrevPage(gameObject);
			UIManager.Instance.ShowShop ();
		}
		// Skips the redraw only when the status label reads AVAILABLE.
		if(unlockstatus.text!="AVAILABLE")
		{
			UpdateVehicleCost();
		}
	}
	public void SetCoinsText()
	{
		totalcoins.text = GameManager.Coins.ToString();
	}
	
	/// <summary>
	/// Saves the shown vehicle as unlocked, and entry 0 as 1 too, then redraws. It acts on
	/// showingvehicle, which UnlockShared relies on; deducting coins is left to the caller.
	/// </summary>
	void Unlock()
	{
		int[] locks = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);
		locks[0] = 1;
		locks[showingvehicle - 1] = 1;
		PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", locks);
		availableTxtObj.SetActive(true);
		unlockstatus.gameObject.SetActive(false);
		dispvehiclecost.gameObject.SetActive(false);
		UpdateVehicleCost();
		
		CheckForShareBtn();
	}
	/// <summary>
	/// Saves every entry as 1 and toggles the labels. UpdateVehicleCost is not called, so Continue
	/// and the share button keep their state until the next redraw.
	/// </summary>
	public void UnlockAllVehicles()
	{
		int[] locks = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);
		for (int i=0; i<locks.Length; i++){
			locks[i] = 1;
		}
		PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", locks);
		availableTxtObj.SetActive(true);
		unlockstatus.gameObject.SetActive(false);
		dispvehiclecost.gameObject.SetActive(false);
	}
	/// <summary>
	/// Reads totalVehicles entries and returns false at the first 0. Entry 0 is not forced here, so
	/// the result is true only once vehicle 1 is also stored as unlocked.
	/// </summary>
	public static bool isUnlockAllVehicles()
	{
		int[] locks = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, totalVehicles);
		for (int i=0; i<locks.Length; i++)
		{
			if(locks[i] == 0)
			{
				return false;
			}	
		}	
		return true;
	}
	
	
	/// <summary>
	/// Example: an unlocked vehicle shown while level 1 is selected loads scene LEVEL3, since
	/// shuffleLevelIndex[0] is 3. For a locked vehicle, neither the selection nor the scene
	/// changes.
	/// </summary>
	public void OnVehicleSelection()
	{
		Debug.Log("--- showingvehicle="+showingvehicle);
		int[] locks = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, vehicles.Length);
		locks[0] = 1;	
		Debug.Log("--- locks="+locks[showingvehicle-1]);
		
		if(locks[showingvehicle-1]==1)
		{
			GameManager.selectedvehicle = showingvehicle;
			print("vehicle selected "+showingvehicle);
			
			UIManager.Instance.ShowLoading ();
			Application.LoadLevel("LEVEL"+shuffleLevelIndex[GameManager.selectedlevel-1]);
		}
	}
	
	public void MoreFreeGamesClick()
	{

	}
	
	/// <summary>
	/// Deactivating first fires OnDisable; then the shop opens and this page is recorded as the one
	/// to return to.
	/// </summary>
	public void CoinsClick()
	{
		gameObject.SetActive(false);
		UIManager.Instance.ShowShop ();
		UIManager.Instance.SavePrevPage(gameObject);
	}

	/// <summary>
	/// The reward lands in the callback: only a true result adds videoRewardCoinsToAdd and redraws
	/// the total.
	/// </summary>
	public void WatchVideo_50Click()
	{			

		GirlGameConfigs.mee.showAnyRewardedVideoHere (
			
			delegate(bool result) {
				
				if(result)
				{
					GameManager.AddCoins(GirlGameConfigs.mee.videoRewardCoinsToAdd);
					totalcoins.text = GameManager.Coins.ToString();	
					
				}else{
					Debug.Log("-- Video result not found No reward");	
				}
				
				
			}
		); 
		
	}
	
	public void GameIconClick(int no)
	{
		if(no == 1)
		{

		}
		else if(no == 2)
		{

		}
		else if(no == 3)
		{

		}
		else if(no == 4)
		{

		}
	}
	
	public void RateUsClick()
	{
	
	}
	
	public void SubscribeClick()
	{
		
	}
	
	public void ShareToUnlockVehicle()
	{
		if (GirlGameConfigs.mee) {
			GirlGameConfigs.mee.shareFB (string.Empty);
		}
		// The unlock runs 2 seconds after the share call, whatever the share outcome, on the
		// vehicle shown at the share.
		sharedVehicle = showingvehicle;
		Invoke("UnlockShared",2f);
	}
	/// <summary>
	/// Vehicle number captured at share time, read by UnlockShared.
	/// </summary>
	int sharedVehicle;
	/// <summary>
	/// Swaps showingvehicle to the shared vehicle only while Unlock runs, since Unlock works on
	/// showingvehicle. It then restores the vehicle now on screen, which differs if the player
	/// paged during the 2 seconds, and redraws for it.
	/// </summary>
	void UnlockShared()
	{
		int shown = showingvehicle;
		showingvehicle = sharedVehicle;
		Unlock();
		showingvehicle = shown;
		UpdateVehicleCost();
		CheckForShareBtn();
	}
	
	public void FollowClick()
	{
		
	}
	
	public void UnlockAllVehicleClick()
	{
		
	}

	public void OnSettingClick()
	{
		UIManager.Instance.ShowSettings ();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Stops the entrance tweens and the video-button pulse so none keep running on hidden panels;
	/// OnEnable replays them on the next opening.
	/// </summary>
	public void OnBackClick()
	{
		gameObject.SetActive(false);
		iTween.Stop(striptop);
		iTween.Stop(mg);
		iTween.Stop(headd);
		iTween.Stop(coins);
		iTween.Stop(watchvidcons);
		iTween.Stop(downstrip);
		iTween.Stop(rate);
		iTween.Stop(sub);
		iTween.Stop(fbl);
		iTween.Stop(fwl);
		iTween.Stop(uv);
		iTween.Stop(stt);
		iTween.Stop(buttonsetup);
		iTween.Stop(continueBtn);
		iTween.Stop(leftstrip);
		iTween.Stop(rightstrip);

		UIManager.Instance.ShowLevelSelection();
	}

	/// <summary>
	/// Steps forward, capped at vehicles.Length, shows only that model, sets the arrows as OnEnable
	/// does and redraws.
	/// </summary>
	public void OnNextClick()
	{
		if(showingvehicle < vehicles.Length)
			showingvehicle++;
		for (int i=0; i < vehicles.Length; i++)
		{
			if(i == showingvehicle - 1 )
				vehicles[i].SetActive(true);
			else
				vehicles[i].SetActive(false);
		}
		if(showingvehicle <=1)
		{
			prevbtn.enabled = false;
			nextbtn.enabled = true;
		}
		else if(showingvehicle >= vehicles.Length)
		{
			prevbtn.enabled = true;
			nextbtn.enabled = false;
			
		}
		else{
			prevbtn.enabled = true;
			nextbtn.enabled = true;
		}
		UpdateVehicleCost();
		CheckForShareBtn();
		SetVehicleDetails();
	}
	/// <summary>
	/// Mirror of OnNextClick, stepping back and floored at 1.
	/// </summary>
	public void OnPrevClick()
	{
		if(showingvehicle > 1)
			showingvehicle--;
		for (int i=0; i < vehicles.Length; i++)
		{
			if((i == showingvehicle - 1) )
				vehicles[i].SetActive(true);
			else
				vehicles[i].SetActive(false);
		}
		if(showingvehicle <=1)
		{
			prevbtn.enabled = false;
			nextbtn.enabled = true;
		}
		else if(showingvehicle >= vehicles.Length)
		{
			prevbtn.enabled = true;
			nextbtn.enabled = false;
			
		}
		else{
			prevbtn.enabled = true;
			nextbtn.enabled = true;
		}
		UpdateVehicleCost();
		CheckForShareBtn();
		SetVehicleDetails();
	}
	
	void SetVehicleDetails()
	{
		// names has 10 entries, so showingvehicle must stay between 1 and 10.
		vehicleName.text = names[showingvehicle-1];
	}
	
	public void OnCoinsClick()
	{
		gameObject.SetActive(false);
		UIManager.Instance.ShowShop ();
		UIManager.Instance.SavePrevPage(gameObject);
	}
	
	public void UnlockAll()
	{
		if (GirlGameConfigs.mee) {
			// Calls BUY(2, true) on GirlGameConfigs.mee when it exists; this method changes no
			// lock state itself.
			GirlGameConfigs.mee.BUY (2,true);
		}

	}
}
