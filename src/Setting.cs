/*
 * Shows one of two toggle buttons to match SoundManager.ismutemusic on each opening, and switches
 * music and effects on or off together through SoundManager.obj. The back button returns to the
 * menu or to level selection, depending on Menu.isFromMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Setting : MonoBehaviour {
	public GameObject OnBtn,OffBtn;
    void OnEnable()
    {
		// Only the music flag decides which button shows, because both toggles set music and
		// sounds together.
		if (SoundManager.ismutemusic) {
			OffBtn.SetActive (true);
			OnBtn.SetActive (false);
		} else {
			OffBtn.SetActive (false);
			OnBtn.SetActive (true);
		}

        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.BlankPage, false);
        }
    }

	public void On_Click(){
		OnBtn.SetActive (true);
		OffBtn.SetActive (false);

		SoundManager.obj.EnableMusic();
		SoundManager.obj.EnableSounds();

	}

	public void Off_Click(){
		OnBtn.SetActive (false);
		OffBtn.SetActive (true);
		SoundManager.obj.DisableMusic();
		SoundManager.obj.DisableSounds();

	}
    public void OnBackClick()
    {
        gameObject.SetActive(false);

        if (Menu.isFromMenu)
        {
            UIManager.Instance.ShowMenu();

        }

        else
        {
            UIManager.Instance.ShowLevelSelection();

        }
    }
    public void OpenPromoCode() {

       
        GirlGameConfigs.mee.usePromoCode("Enter promocode to get rewards");

    }
}
