/*
 * Holds a public StartRide flag; its Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class OppController : MonoBehaviour{

	public bool StartRide;

    void Start () {
        
	}
	
	void Update (){
	}
}
