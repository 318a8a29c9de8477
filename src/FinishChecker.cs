using UnityEngine;

/// <summary>
/// Layer 8 is the player and layer 9 is the opponent; the checktype field is not read here. A
/// crashed player (TruckController.player cleared) does not finish.
/// </summary>
public class FinishChecker : MonoBehaviour {

	public enum PlayerType{Player,Opponent};
	public PlayerType checktype;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D ( Collider2D col  ){ 

		if (col.gameObject.layer==8 && TruckController.player) {
			print ("Player Finished..");
            // Both trucks are stopped when the player crosses the line; this fails if either is
            // missing.
            GameManager.obj.GetPlayer().GetComponent<TruckController>().FinishRace();
            GameManager.obj.GetOpponent().GetComponent<TruckController>().FinishRace();
			// The result is decided only on the first crossing; the opponent flag decides win or
			// loss.
			if (!GameManager.PlayerFinished) {
				if (GameManager.OpponentFinished) {
					Fail.failreason="Opponent won!";
					Invoke("ShowFailUI",2f);
				} else {
					Invoke ("ShowCompleteUI", 2f);
				}
			}
			// Set after the check so that a repeated trigger cannot queue a second result screen.
			GameManager.PlayerFinished = true;
		} else if (col.gameObject.layer==9) {
			print ("Opponent Finished..");
            GameManager.obj.GetOpponent().GetComponent<TruckController>().FinishRace();
            GameManager.OpponentFinished = true;
		}
	
	}

	void ShowCompleteUI()
	{
		UIManager.Instance.ShowComplete ();
	}

    void ShowFailUI()
    {
        UIManager.Instance.ShowFail();
    }



}
