using UnityEngine;

/// <summary>
/// The video reward popup: shown after a watched reward video, closed after the double reward.
/// It starts hidden; Awake keeps the instance so the SDK callbacks can reach it while hidden.
/// </summary>
public class WatchVideoPop : MonoBehaviour {
	public static WatchVideoPop Instance;

	void Awake() {
		Instance = this;
		CloseMe();
	}

	public void CloseMe() {
		gameObject.SetActive(false);
	}
}
