/*
 * Handles the pause screen's buttons. Each first restores Time.timeScale to 1, because the scale
 * persists across scene loads and would keep the game frozen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    public void OnContinueClick()
    {
        Time.timeScale = 1;
        UIManager.Instance.HideAll();
    }

    public void OnHomeClick()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Menu");
    }

    public void OnReplayClick()
    {
        Time.timeScale = 1;
        // Reloads the scene that is currently loaded.
        Application.LoadLevel(Application.loadedLevelName);
    }
}
