/*
 * A timed prompt. Open fills its two texts from Language and starts a countdown. When the time
 * runs out or Cancel is pressed, the Logo's show-letter hint is enabled again and the prompt
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MessageButton : MonoBehaviour {

	public Text messageText;
	public Text cancelButtonText;
	public float showTime = 5f;

	public void Open () {
		messageText.text = Language.instance.TextChooseLetter;
		cancelButtonText.text = Language.instance.TextCancel;

		// Expire runs on this object, so the Destroy in Close also stops it when Cancel comes
		// first.
		StartCoroutine (Expire ());
	}

	// The 'show letter' choice runs out after showTime
	IEnumerator Expire () {
		yield return new WaitForSeconds (showTime);

		GameObject.FindGameObjectWithTag ("Logo").GetComponent<Logo> ().ResetHintShowLetterEnable ();
		Close ();
	}

	public void CancelButtonClick () {
		SoundManager.instance.ButtonClickAudio ();

		GameObject.FindGameObjectWithTag ("Logo").GetComponent<Logo> ().ResetHintShowLetterEnable ();
		Close ();
	}

	public void Close () {
		Destroy (gameObject);
	}
}
