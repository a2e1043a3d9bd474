/*
 * Shows a text after an optional delay, then destroys its object after showTime, 1.5 seconds by
 * default.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MessageBox : MonoBehaviour {

	public Text messageText;
	public float showTime = 1.5f;

	public void Open (string text, float delay) {
		messageText.text = string.Empty;
		StartCoroutine (ShowMessage (text, delay));
	}

	// Show the message after the delay, then close it
	IEnumerator ShowMessage (string text, float delay) {
		// A delay of zero or less shows the text right away.
		if (delay > 0f) {
			yield return new WaitForSeconds (delay);
		}

		messageText.text = text;

		yield return new WaitForSeconds (showTime);
		Destroy (gameObject);
	}
}
