/*
 * Crashes the player truck when it touches this trigger, unless the race is finished or the
 * collider is a fuel refill, a coin collector or on layer 12.
 */
using UnityEngine;

public class FailChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D ( Collider2D col  ){ 
		if (GameManager.PlayerFinished) {
			return;
		}

		if(col.GetComponent<FuelReFill>()){
			return;
		}
		if (col.GetComponent<CoinCollector> () || col.gameObject.layer == 12) {
			return;
		}

		if (TruckController.player) {
			TruckController.player.Crash();
			Invoke("ShowCrashUI",2f);
			// Clearing the player makes later triggers skip this block, so Crash and the delayed
			// UI run once.
			TruckController.player = null;
		}

	}

	void ShowCrashUI()
	{
		Crash._crashrf = true;
		UIManager.Instance.ShowCrash ();
	}



}
