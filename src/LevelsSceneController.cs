/*
 * Titles the Levels scene and shows or hides the Google banner according to configuration. Escape
 * or the back button returns to Main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelsSceneController : MonoBehaviour {

	public Text levelsTitle;

	void Start() {
		levelsTitle.text = Language.instance.TextLevels;

		// This uses the same banner rule as the Level scene, keyed on showBannerOnLevelsScene, and
		// nothing happens when banners are off or IsShowBanner is false.
		if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && Configure.instance.showBannerOnLevelsScene) {
			AdsManager.instance.GoogleShowBanner();
		}
		else if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnLevelsScene) {
			AdsManager.instance.GoogleHideBanner();
		}
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			SoundManager.instance.ButtonClickAudio();
			SceneManager.LoadScene("Main");
		}
	}

	public void BackButtonClick(){
		SoundManager.instance.ButtonClickAudio();
		SceneManager.LoadScene("Main");
	}

}
