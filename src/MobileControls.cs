/*
 * Converts on-screen button presses into two driving axes and manages the fuel bar. UI events set
 * four flags, and FixedUpdate turns them each physics step into horizontal throttle and vertical
 * lean, both kept within -1..1. GetAcc returns horizontal and GetLean returns vertical. The static
 * instance points at the most recently awoken copy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class MobileControls : MonoBehaviour
{


    public static MobileControls instance;
    private float horizontal, vertical;
    private bool acc, brake, leftlean, rightlean;

    public GameObject acclr, brke, llean, rlean;

    private Image fuelui;
    int playerfuel;
    public void SetPlayerFuelGUI(float fuell)
    {
        // Expects fuel on a 0–100 scale. For example, 25 gives a fill of 0.25 and sets red to
        // 0.75, so the bar reddens as fuel drops.
        fuelui.fillAmount = fuell / 100;
        Color tmp = fuelui.color;
        tmp.r = 1 - (fuelui.fillAmount);
        fuelui.color = tmp;
    }

    public void ShowOutofFuelUI()
    {
        fuelui.transform.GetChild(0).gameObject.SetActive(true);
        // Invoke uses scaled time, so the crash screen waits longer if the game is paused.
        Invoke("ShowCrashOnFuel", 3);
        Header.obj.StopTimer();
    }

    public void HideOutofFuelUI()
    {
        fuelui.transform.GetChild(0).gameObject.SetActive(false);
    }

    void ShowCrashOnFuel()
    {
        // The flag is cleared before showing the crash page.
        Crash._crashrf = false;
        UIManager.Instance.ShowCrash();
    }

    public float GetAcc()
    {
        return horizontal;
    }
    public float GetLean()
    {
        return vertical;
    }
    // Use this for initialization
    void Awake()
    {

        instance = this;
        brke.GetComponentInChildren<Text>().text = "Brake";

        // Needs a child named "FuelBar" carrying an Image; its first child is the out-of-fuel
        // notice.
        fuelui = transform.FindChild("FuelBar").GetComponent<Image>();
    }
    public void Accelerate()
    {
        acc = true;
        iTween.ScaleTo(acclr, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f));
    }
    public void AccRelease()
    {
        acc = false;
        iTween.ScaleTo(acclr, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f));
    }
    public void BrakePressed()
    {
        brake = true;
        iTween.ScaleTo(brke, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.5f));
    }
    public void BrakeRelease()
    {
        brake = false;
        iTween.ScaleTo(brke, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f));
    }
    public void LeftLeanPress()
    {
        leftlean = true;
    }
    public void LeftLeanRelease()
    {
        leftlean = false;
    }
    public void RightLeanPress()
    {
        rightlean = true;
    }
    public void RightLeanRelease()
    {
        rightlean = false;
    }
    void FixedUpdate()
    {
        // Throttle ramps up by 0.1 per physics step. From 0 it reaches 1 after 10 steps (0.2 s at
        // the default 0.02 s step). Accelerate takes priority over brake.
        if (acc)
        {
            horizontal += 0.1f;
            if (horizontal > 1)
                horizontal = 1;
        }
        else if (brake)
        {
            horizontal = -1;
            if (horizontal < -1)
                horizontal = -1;
        }

        else
        {
            horizontal = 0;
        }

        // Lean jumps straight to ±1 in one step, because ±3 is clamped at once. Left wins over
        // right, and releasing both recentres it to 0.
        if (leftlean)
        {
            vertical -= 3;
            if (vertical < -1)
                vertical = -1;
        }
        else if (rightlean)
        {
            vertical += 3;
            if (vertical > 1)
                vertical = 1;
        }

        else
        {
            vertical = 0;
        }
    }
}
