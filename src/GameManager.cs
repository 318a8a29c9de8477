/*
 * Sets up a race scene. Awake remaps the truck prefabs through Upgrade.shuffleTrucks. Start spawns
 * the selected player truck and a random opponent, resets the static finish flags, and runs a
 * countdown through Header before releasing both trucks. The static obj reference and the finish
 * flags are shared with the finish and fail triggers. Coins live in PlayerPrefs, and RestartPlayer
 * respawns the player after a short delay.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    private static int totalcoins;


	public static int selectedlevel=1;
    public static int selectedvehicle=1;
    private TruckController player;
	private TruckController opponent;

	public static bool PlayerFinished;
	public static bool OpponentFinished;
	public static GameManager obj;

	private Vector3 startpos;
	private Vector3 endpos;


    private int timersecs=3;


	public GameObject[] trucks;
	public GameObject[] Opponents;

	//-------------
	public Transform PlayerStartPoint;

	public Transform OpponentStartPoint;


	[Header("Effects")]
	public GameObject boxblasteffect;

    public GameObject[] defaultVehicles;

    void Awake()
    {
        for (int i = 0; i < trucks.Length; i++)
        {
            // shuffleTrucks holds 1-based indexes, so a value of 3 picks defaultVehicles[2]; it
            // needs at least trucks.Length entries.
            trucks[i] = defaultVehicles[Upgrade.shuffleTrucks[i] - 1];
        }
    }

    void Start()
    {
        obj = this;
        PlayerFinished = false;
        OpponentFinished = false;
        GameObject g = Instantiate(trucks[selectedvehicle - 1], PlayerStartPoint.position, Quaternion.identity);
        player = g.GetComponent<TruckController>();
        // The int overload of Random.Range excludes 4, so it picks one of Opponents[0] to
        // Opponents[3]; the array needs at least four entries.
        GameObject g2 = Instantiate(Opponents[Random.Range(0, 4)], OpponentStartPoint.position, Quaternion.identity);
        opponent = g2.GetComponent<TruckController>();
        CamFollower.obj.Init();
        Invoke("StartTimer", 1.0f);
        startpos = player.transform.position;
        endpos = FindObjectOfType<FinishChecker>().transform.position;
        if (SoundManager.obj) {
            SoundManager.obj.StopBgM();
        }
        if (GirlGameConfigs.mee) {
            GirlGameConfigs.mee.showRotationAds(selectedlevel, AdsPageType.ingame, false);
        }
    }


    //Coins
    public static int Coins
    {
        get
        {
            // Reads the stored total on every access, defaulting to 100 when the key does not
            // exist yet.
            totalcoins = PlayerPrefs.GetInt("HILLDRIVECOINS", 100);
            return totalcoins;
        }
        set
        {
            PlayerPrefs.SetInt("HILLDRIVECOINS", value);
        }
    }

    public static void AddCoins(int val)
    {
        // Reads the total, adds val and writes it back, then refreshes the cash texts so they show
        // the new total.
        Coins += val;

        UIManager.SetAllCashTexts();
    }



	public void RestartPlayer(Vector3 pos)
	{
		spanpos = pos;
		Destroy (GetPlayer ());
		player = null;

		// player stays null for 0.5 s, until Restart spawns the replacement at spanpos.
		Invoke ("Restart", 0.5f);
	}
	Vector3 spanpos;
	void Restart()
	{
        GameObject g = Instantiate(trucks[selectedvehicle-1],spanpos,Quaternion.identity);
        player = g.GetComponent<TruckController>();
		CamFollower.obj.Continue ();
        player.PauseExit();
        Header.obj.ContinueTimer();
	}
	public GameObject GetPlayer()
	{
		return player.gameObject;
	}
	public GameObject GetOpponent()
	{
		
		return opponent.gameObject;
	}


    void StartTimer()
    {
        Header.obj.ShowTime(timersecs);
        timersecs--;
        // Starting from 3, this shows 3, 2, 1 and 0 one second apart, then starts the game on the
        // tick that takes timersecs to -1.
        if (timersecs<=-1)
        {
            StartGame();
        }else
        {
            Invoke("StartTimer",1.0f);
        }
    }

    void StartGame()
    {
        player.PauseExit();
        opponent.PauseExit();
        Header.obj.RunTimer();
        Header.obj.HideCounter();
    }
	
	void Update()
    {	
		

	}
}
