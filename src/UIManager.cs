/*
 * Controls which UI page is visible: each Show method first hides every page through HideAll and
 * then activates its own. Awake opens the page chosen in showingpage, sets up the first child's
 * canvas, and registers the static Instance before it refreshes the currency texts. The static
 * _startPage, when set, overrides that choice with level selection or upgrade. It applies only
 * once, since showing either page clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake after the default page is shown; other scripts read it to check which page is
    /// active.
    /// </summary>
    public static UIManager Instance;

    public GameObject Menu;
    public GameObject Setting;
    public GameObject Shop;
    public GameObject LevelSelection;
    public GameObject LevelComplete;
    public GameObject Upgrade;
    public GameObject Pause;
    public GameObject Fail;
    public GameObject Crash;
    public GameObject Loading;
    public GameObject Header;
	public GameObject helpsPanel;
    [Header("Default Show Page")]
    public DefaultPage showingpage;

    [Header("3D Render Settings")]
    public bool Show3DOnCanvas ;
    public Camera Render3DCamera ;

    [Header("Header Settings")]
    public bool ShowHeader   ;


    // for prev page
    GameObject prev_page;
    Canvas cnv;
    


    /// <summary>
    /// Static, so a value set before a scene loads is still read by the next UIManager's Awake.
    /// </summary>
    public static pageToShow _startPage;


    public enum DefaultPage
    {
        showMenu, showSetting, showShop, showLevels, showUpgrade, showCrash, showFail, showComplete, None
    }
    void Awake()
    {

        if (showingpage == DefaultPage.showMenu)
        {
            ShowMenu();
        }
        if (showingpage == DefaultPage.showSetting)
        {
            ShowSettings();
        }
        if (showingpage == DefaultPage.showShop)
        {
            ShowShop();
        }
        if (showingpage == DefaultPage.showLevels)
        {
            ShowLevelSelection();
        }
        if (showingpage == DefaultPage.showUpgrade)
        {
            ShowUpgrade();
        }
        if (showingpage == DefaultPage.showFail)
        {
            ShowFail();
        }
        if (showingpage == DefaultPage.showCrash)
        {
            ShowCrash();
        }
        if (showingpage == DefaultPage.showComplete)
        {
            ShowComplete();
        }
        if (showingpage == DefaultPage.None)
        {

            HideAll();
        }

        // Expects the canvas on the first child; with Show3DOnCanvas it renders through
        // Render3DCamera when one is assigned.
        cnv = transform.GetChild(0).GetComponent<Canvas>();
        if (Show3DOnCanvas)
        {
            cnv.renderMode = RenderMode.ScreenSpaceCamera;
            if (Render3DCamera != null)
            {
                cnv.worldCamera = Render3DCamera;
            }
        }
        else
        {
            cnv.renderMode = RenderMode.ScreenSpaceOverlay;
        }
        // Must be set before SetAllCashTexts, which sends its message through Instance.
        Instance = this;

        Header.SetActive(ShowHeader);
        SetAllCashTexts();

        // When no page is chosen, HideAll above has turned the helps panel off, so it is switched
        // back on here.
        if (showingpage == DefaultPage.None)
        {
            helpsPanel.SetActive(true);
        }

        if (_startPage == pageToShow.levelselection)
        {
            HideAll();
            ShowLevelSelection();
        }

        if (_startPage == pageToShow.upgrade)
        {
            HideAll();
            ShowUpgrade();
        }
    }
    /// <summary>
    /// The header is not touched here; only ShowHeader in Awake sets its visibility.
    /// </summary>
    public void HideAll()
    {
        Menu.SetActive(false);
        Setting.SetActive(false);
        Shop.SetActive(false);
        Upgrade.SetActive(false);
        LevelSelection.SetActive(false);
        Pause.SetActive(false);
        Fail.SetActive(false);
        Crash.SetActive(false);
        Loading.SetActive(false);
        LevelComplete.SetActive(false);
        helpsPanel.SetActive(false);

    }
    public void ShowMenu()
    {
        HideAll();
        Menu.SetActive(true);

    }
    public void ShowSettings()
    {
        HideAll();
        Setting.SetActive(true);
    }
    public void ShowShop()
    {
        HideAll();
        Shop.SetActive(true);
    }
    public void ShowLevelSelection()
    {
        HideAll();
        LevelSelection.SetActive(true);
        // Clearing the start page makes the override in Awake apply only once.
        _startPage = pageToShow.none;

    }
    public void ShowUpgrade()
    {
        HideAll();
        Upgrade.SetActive(true);
        _startPage = pageToShow.none;

    }
    public void ShowCrash()
    {
        HideAll();
        Crash.SetActive(true);
        

    }
    public void ShowFail()
    {
        HideAll();
        Fail.SetActive(true);
        
    }
    public void ShowPause()
    {
        // Stops scaled time; nothing in this class sets it back.
        Time.timeScale = 0;
        HideAll();
        Pause.SetActive(true);
        
    }
    public void ShowLoading()
    {
        HideAll();
        Loading.SetActive(true);
    }
    public void ShowComplete()
    {
        HideAll();
        LevelComplete.SetActive(true);
    }

    GameObject PrevPage
    {
        get { return prev_page; }
        set { prev_page = value; }
    }

	// currencies
	public CoinsStatus [] allCoinsStatus;
   
    // Update all texts
	public static void SetAllCashTexts()
    {
		// SendMessage calls AddToTextFields by name on the Instance's object, so Awake must have
		// set Instance first.
		Instance.SendMessage ("AddToTextFields");
    }
    // add the text fields that require to be updated as currency changes
	public void AddToTextFields()
	{
		// Each CoinsStatus refreshes its own text.
		foreach( CoinsStatus status in allCoinsStatus)
			status.SetText();
	}
    // Remember the previous page
    public void SavePrevPage(GameObject gob)
    {
        Instance.PrevPage = gob;
    }
    // open the previous page
    public void OpenPreviousPage()
    {
        Debug.Log("-->> prevPage: " + PrevPage.name);
        // Only reactivates the saved object; the page currently shown stays active.
        PrevPage.SetActive(true);
    }
}

/// <summary>
/// Values for _startPage; Awake acts only on levelselection and upgrade.
/// </summary>
public enum pageToShow { none, menu, levelselection, upgrade }
