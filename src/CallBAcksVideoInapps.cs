/*
 * Turns results from rewarded videos, in-app purchases, promo code checks and coin grants into
 * coins, saved unlock flags or toast messages. The video handler reads the reward kind from
 * GirlGameConfigs.currentRewardDetrails, so that value must be set before the video plays.
 * Purchases are matched by product id against the sku list in GirlGameConfigs.mee. Unlocks are
 * written through PlayerPrefs and PlayerPrefsX, so they survive restarts, and the shop buttons are
 * refreshed when a UIManager instance exists.
 */
using UnityEngine;


public class CallBAcksVideoInapps : MonoBehaviour {

	public void VideoWatchedCallBacks(bool watchedFully = true){
		Debug.LogError ("VideoWatchedCallBacks");

		// A partial view returns before any reward kind is checked, so no coins are granted.
		if (!watchedFully) {
			GirlGameConfigs.jarToast ("Not rewarded..!");
			return;
		}

		if (GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoins) {
			GameManager.AddCoins(GirlGameConfigs.mee.videoRewardCoinsToAdd);
			if (WatchVideoPop.Instance) {
				WatchVideoPop.Instance.gameObject.SetActive (true);
			}
		} else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoinsDouble) {
			// The double reward pays twice the configured amount, so 100 becomes 200 coins, and it
			// closes the popup instead of showing it again.
			GameManager.AddCoins(GirlGameConfigs.mee.videoRewardCoinsToAdd*2);

			if (WatchVideoPop.Instance) {
				WatchVideoPop.Instance.CloseMe ();
			}

		} else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockWeapon) {

			
		} else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockmissions)
		{
			
		} else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.fullhealthresume)
		{
			GirlGameConfigs.jarToast ("full health not implemented..");
		}

	}



	public void InappSuccessCallBacks(Prime31.GooglePurchase purchase){
		Debug.LogError ("InappSuccessCallBacks");
		
		// Ids are checked in this order, and reaching a later branch reads every earlier sku
		// index, so skus needs enough entries for the ids being tested.
		if(purchase.productId == GirlGameConfigs.mee.skus[0])
		{
			Debug.Log ("Removed Ads.done.");
			// The no-ads state is saved as the string "true" and is also set in no4Popups for the
			// running session.
			PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone,"true");
			GirlGameConfigs.no4Popups = true;
			
		} else if(purchase.productId == GirlGameConfigs.mee.skus[1])
		{
			Debug.Log("Unlock your product here: unlock all levels");
			// Levels with no saved entry default to 1, which means locked; writing 0 into every
			// slot unlocks all levels.
			int[] locks = PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, Upgrade.totallevels);
			for(int n = 0; n < locks.Length; n++) 
			{
				locks[n]=0;
			}
			PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", locks);

			if(UIManager.Instance){

				// Refreshes the shop's buy buttons so an open shop shows the new unlocks at once.
				UIManager.Instance.Shop.GetComponent<Shop>().checkBuyBtnEnable();
			}

			
		}else if(purchase.productId == GirlGameConfigs.mee.skus[2])
		{
			Debug.Log("Unlock your product here");
			// Vehicles default to 0, meaning not upgraded; writing 1 into every slot marks every
			// vehicle as upgraded.
			int[] upgrade = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, Upgrade.totalVehicles);
			for(int n = 0; n < upgrade.Length; n++) 
			{
				upgrade[n]=1;
			}
			PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", upgrade);
			if(UIManager.Instance){
				
				UIManager.Instance.Shop.GetComponent<Shop>().checkBuyBtnEnable();
			}
		}else if(purchase.productId == GirlGameConfigs.mee.skus[3])
		{
			Debug.Log("Unlock your product here");
			// The bundle sku does both single unlocks and also calls SelectLevel's own level
			// unlock.
			SelectLevel.UnlockAllLevels();
			int[] upgrade = PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, Upgrade.totalVehicles);
			for(int n = 0; n < upgrade.Length; n++) 
			{
				upgrade[n]=1;
			}
			PlayerPrefsX.SetIntArray("HILLDRIVEVEHUPG", upgrade);
			int[] locks = PlayerPrefsX.GetIntArray("HILLCLIMBLLOCK", 1, Upgrade.totallevels);
			for(int n = 0; n < locks.Length; n++) 
			{
				locks[n]=0;
			}
			PlayerPrefsX.SetIntArray("HILLCLIMBLLOCK", locks);
			if(UIManager.Instance){
				
				UIManager.Instance.Shop.GetComponent<Shop>().checkBuyBtnEnable();
			}
		}else if(purchase.productId == GirlGameConfigs.discountID)
		{
			Debug.Log("Unlock Pro.done............Discount Rewards hear");
			
		}else if(purchase.productId == GirlGameConfigs.mee.skus[4])
		{
			Debug.Log("Unlock your Free Resumes here");

			// If a Crash object exists, it handles the resume purchase itself; otherwise only the
			// saved unlimitedResumes flag is set.
			if(Crash.obj)
			{
				Crash.obj.FreeResumesSuccess();

			}else
			{
				PlayerPrefsX.SetBool("unlimitedResumes",true);
			}


		}
	}





	public static bool isPlayer_In_Ingame(){
		Debug.LogError ("isPlayer_In_Ingame Working?");
		// Any active scene whose name contains "LEVEL" counts as gameplay.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Contains("LEVEL")) {
			return true;
		} else {
			return false;
		}
	}

	public void showRotationAds_Start(){
	
		Debug.Log ("showRotationAds_Start="+GirlGameConfigs.currentPageType);
	}
	public void showRotationAds_End(){
	
		Debug.Log ("showRotationAds_End = "+GirlGameConfigs.currentPageType);
	}
	public void AddCoinsCallBack(int addedcoins){
		GameManager.AddCoins (addedcoins);
	}
	public void onPromoCodeCallBack(string dataa){
		
		if (dataa == "yes") {
			// The promo reward works once per install: the first "yes" saves a marker and grants
			// 5000 coins, and later ones only show a toast.
			if (string.IsNullOrEmpty (PlayerPrefs.GetString ("IsPromocodeUsed", string.Empty))) {
				PlayerPrefs.SetString ("IsPromocodeUsed", "Used");
				GirlGameConfigs.jarToast ("Successfully Promo Code activated..!");
				GameManager.AddCoins (5000);
			} else {
				GirlGameConfigs.jarToast ("Promo Code already used..!");
			}
		} else {
			GirlGameConfigs.jarToast("Promo Code Invalid..!");
		}


		if (dataa == "bribevia393") {

			SelectLevel.UnlockAllLevels ();
			GirlGameConfigs.jarToast ("All Level Unlocked...Go to menu and come back..");
		} 
	}
	
}//end main class
