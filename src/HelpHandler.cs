/*
 * On level 1, shows help slides 0 to 4 four seconds apart. Each slide stays visible for three
 * seconds before Close hides it together with the fade. ShowDriveHelp can replace that sequence
 * once by showing slide 2 immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HelpHandler : MonoBehaviour {
	public static HelpHandler Instance;

	public GameObject fade;
	public Transform[] helpSlides;
	string[] str = new string[]{"move", "cam", "carDoor", "Jump", "map", "weapons", "aim/shoot", "reload", "hold"};
	
	int[] helps = new int[] { 1, 2 };

	void Awake()
	{
		Instance = this;
		HideAllSlides();
	}

	void Start () {
		InitHelp ();
	}

	void HideAllSlides()
	{
		foreach (Transform t in helpSlides) {
			t.gameObject.SetActive (false);
		}

		fade.SetActive (false);
	}

	public void InitHelp()
	{
		Debug.Log("----- selectedLevel=" + GameManager.selectedlevel);
		if (GameManager.selectedlevel == 1) {
			helpSlides [1].GetComponentInChildren<Text> ().text = "Brake";
			// helpSlides needs at least five entries for indexes 0 to 4; the label of slide 1 is
			// set before the slide appears at 4 s.
			StartCoroutine(ShowSlide(0, 0));
		   	StartCoroutine(ShowSlide(1, 4));
			StartCoroutine(ShowSlide(2, 8));
			StartCoroutine(ShowSlide(3, 12));
			StartCoroutine(ShowSlide(4, 16));
		}
	}
	IEnumerator ShowSlide(int i, float _delay){
		yield return new WaitForSeconds(_delay);
		helpSlides[i].gameObject.SetActive(true);
		StartCoroutine (Close(helpSlides [i]));
		
	}

	//---------------
	IEnumerator Close(Transform gob)
	{
		yield return new WaitForSeconds(3f);
		gob.parent = null;
		gob.gameObject.SetActive (false);
		fade.SetActive (false);
	}

	public void ShowDriveHelp()
	{
		// Runs at most once per object, because driveHelpCount is never reset.
		if (GameManager.selectedlevel == 1 && driveHelpCount <= 0) {
			HideAllSlides ();
			// Cancels the pending ShowSlide and Close timers so that earlier scheduled slides do
			// not appear over slide 2.
			StopAllCoroutines ();
			StartCoroutine (ShowSlide (2, 0));
			driveHelpCount++;
		}
	}
	int driveHelpCount;

	//-------------------------------
	public void SkipHelps()
	{
		HideAllSlides();
	}


}
