/*
 * Refuels the registered player truck when a layer-8 collider enters, then deactivates the pickup
 * so it stops triggering.
 */
using UnityEngine;

public class FuelReFill : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D ( Collider2D col  ){ 

		print ("Triggered for fuelRefill"+col.gameObject.name);
		if (col.gameObject.layer==8 && TruckController.player) {
            gameObject.SetActive(false);
            TruckController.player.RefillFuel ();
		}
	
	}

}
