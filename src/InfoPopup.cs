/*
 * Puts the given text and a localized Close label on the popup and shows it over a background.
 * Close plays the click sound and closes it through PopupHelper.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InfoPopup : MonoBehaviour {

	public Text info;
	public Text closeButtonText;

	public void Open(string infoText){
		info.text = infoText;

		closeButtonText.text = Language.instance.TextClose;

		// Show popup with background
		gameObject.GetComponent<PopupHelper> ().AddBackground ();
	}

	public void CloseButtonClick(){
		SoundManager.instance.ButtonClickAudio ();

		gameObject.GetComponent<PopupHelper> ().Close ();
	}
}
