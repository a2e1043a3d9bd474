/*
 * Sets up the Level scene. It titles the scene with the chosen level number and shows or hides the
 * Google banner according to configuration. Escape or the back button returns to Levels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSceneController : MonoBehaviour {

	public Text levelText;
	private bool buttonClicked;

	void Start() {
		levelText.text = Language.instance.TextLevel + " " + LevelLoader.instance.level.ToString();

		// A banner call happens only when banners are enabled and IsShowBanner is true. Otherwise
		// neither call runs and the banner keeps its current state.
		if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && Configure.instance.showBannerOnLevelScene) {
			AdsManager.instance.GoogleShowBanner();
		}
		else if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnLevelScene) {
			AdsManager.instance.GoogleHideBanner();
		}
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			SoundManager.instance.ButtonClickAudio();
			SceneManager.LoadScene("Levels");
		}
	}

	public void BackButtonClick(){
		// This guard stops repeated taps, but the Escape path in Update has no such guard.
		if (buttonClicked) {
			return;
		}
		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		SceneManager.LoadScene("Levels");
	}

}
