/*
 * Shows the hint count and the open-logo count in the top bar. The player can switch which of the
 * two icon buttons is visible, and the choice is saved in PlayerPrefs. Start reads the hint count
 * only once, so other scripts call UpdateHintNumber after they change the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarIcon : MonoBehaviour {

	[Header ("Other Components")]
	public GameObject iconHintButton;
	public GameObject iconLogoButton;
	public Text hintText;
	public Text hintNumber;
	public Text logoText;
	public Text logoNumber;

	// Use this for initialization
	void Start () {
		hintText.text = Language.instance.TextHints;
		hintNumber.text = GameData.instance.GetHint().ToString();

		logoText.text = Language.instance.TextLogos;
		logoNumber.text = GameData.instance.GetTotalOpenLogo().ToString();

		// A stored 1 shows the hint icon. An unset key reads as 0, so the logo icon shows by
		// default.
		if (PlayerPrefs.GetInt (Language.stringTopBarIconHint) == 1) {
			iconHintButton.SetActive (true);
			iconLogoButton.SetActive (false);
		} else {
			iconHintButton.SetActive (false);
			iconLogoButton.SetActive (true);
		}
	}

	public void OnIconHintButtonClick(){
		SoundManager.instance.ButtonClickAudio ();
		iconHintButton.SetActive (false);
		iconLogoButton.SetActive (true);
		PlayerPrefs.SetInt (Language.stringTopBarIconHint, 0);
	}

	public void OnIconLogoButtonClick(){
		SoundManager.instance.ButtonClickAudio ();
		iconHintButton.SetActive (true);
		iconLogoButton.SetActive (false);
		PlayerPrefs.SetInt (Language.stringTopBarIconHint, 1);
	}

	public void UpdateHintNumber(int number){
		hintNumber.text = number.ToString ();
	}

	public void UpdateLogoNumber(int number){
		logoNumber.text = number.ToString ();
	}
}
