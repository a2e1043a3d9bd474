/*
 * Controls the logo scene: it shows or hides the banner from Configure on Start, and returns to
 * the Level scene on Escape or Back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoSceneController : MonoBehaviour {

	private bool buttonClicked;

	void Start() {
		if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && Configure.instance.showBannerOnLogoScene) {
			AdsManager.instance.GoogleShowBanner();
		}
		else if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnLogoScene) {
			AdsManager.instance.GoogleHideBanner();
		}
	}

	void Update() {
		// Escape does not check buttonClicked, so it loads Level even after Back was pressed.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			SoundManager.instance.ButtonClickAudio();
			SceneManager.LoadScene("Level");
		}
	}

	// Back button and the Close button of the open logo
	public void BackButtonClick(){
		if (buttonClicked) {
			return;
		}
		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		SceneManager.LoadScene("Level");
	}

}
