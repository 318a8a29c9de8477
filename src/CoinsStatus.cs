using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A coin label: SetText writes the saved coin balance into the Text on this object.
/// </summary>
public class CoinsStatus : MonoBehaviour {

	public void SetText() {
		GetComponent<Text>().text = GameManager.Coins.ToString();
	}
}
