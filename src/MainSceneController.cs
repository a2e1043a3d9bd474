/*
 * Controls the main menu. Start writes the translated button labels and sets the banner from
 * Configure. Every button shares one buttonClicked flag, so only the first tap in this scene loads
 * its scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainSceneController : MonoBehaviour {

	public Text playText;
	public Text multiplayerText;
	public Text shopText;
	public Text optionsText;
	private bool buttonClicked;

	void Start() {
		playText.text = Language.instance.TextPlay;
		multiplayerText.text = Language.instance.TextMultiplayer;
		shopText.text = Language.instance.TextShop;
		optionsText.text = Language.instance.TextOptions;

		if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && Configure.instance.showBannerOnMainScene) {
			AdsManager.instance.GoogleShowBanner();
		}
		else if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnMainScene) {
			AdsManager.instance.GoogleHideBanner();
		}
	}

	public void PlayButtonClick(){
		if (buttonClicked) {
			return;
		}
		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		// Play also sets the quiz type and clears multiplayer mode before Levels opens.
		LevelLoader.instance.quizType = QUIZ_TYPE.LOGO_QUIZ;
		LevelLoader.instance.multiplayerMode = false;
		SceneManager.LoadScene("Levels");
	}

	public void MultiplayerButtonClick(){
		LoadScene("Multiplayer");
	}

	public void ShopButtonClick(){
		LoadScene("Shop");
	}

	public void OptionsButtonClick(){
		LoadScene("Options");
	}

	/// <summary>
	/// This shares the buttonClicked flag with PlayButtonClick.
	/// </summary>
	void LoadScene(string sceneName){
		if (buttonClicked) {
			return;
		}
		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		SceneManager.LoadScene(sceneName);
	}

}
