/*
 * Holds inspector data: a level name, a level count and level icon objects.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public string Level;
    public int TotalLevels;

	public GameObject[] LevelIcons;

	void Awake () {
	}
}
