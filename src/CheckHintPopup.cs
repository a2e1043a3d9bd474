/*
 * Offers to send the player to the shop. Open sets the localized text, shows the popup with its
 * background and stops the Logo's show-letter button. OK closes the popup, sets a flag on
 * LevelLoader and loads the Shop scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckHintPopup : MonoBehaviour {

	public Text description;
	public Text cancelButtonText;
	public Text okButtonText;

	public void Open () {
		description.text = Language.instance.TextCheckHintDescription;

		cancelButtonText.text = Language.instance.TextCancel;
		okButtonText.text = Language.instance.TextOK;

		// Show popup with background
		gameObject.GetComponent<PopupHelper> ().AddBackground ();

		// Stop the 'show letter' button from auto-initiating
		GameObject.FindGameObjectWithTag("Logo").GetComponent<Logo>().CloseMessageButton(false);
		GameObject.FindGameObjectWithTag("Logo").GetComponent<Logo>().ResetHintShowLetterEnable();
	}

	public void CancelButtonClick(){
		SoundManager.instance.ButtonClickAudio ();

		gameObject.GetComponent<PopupHelper> ().Close ();
	}

	public void OKButtonClick(){
		SoundManager.instance.ButtonClickAudio ();

		gameObject.GetComponent<PopupHelper> ().Close ();
		// Must be set before the load. ShopSceneController checks it on the way back, clears it
		// and returns to the Logo scene instead of Main.
		LevelLoader.instance.keepLogoStatus = true;

		UnityEngine.SceneManagement.SceneManager.LoadScene ("Shop");
	}
}
