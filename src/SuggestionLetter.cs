/*
 * Fills the Logo's first open answer slot with this suggestion's letter. It scans
 * logoLetterObjects in order, fills one slot, asks the Logo to check the answer and stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuggestionLetter : MonoBehaviour {

	public string letter;
	public int order;

	// Put this letter into the first empty logo letter
	public void SuggestionLetterClick () {
		Logo logo = GameObject.FindGameObjectWithTag ("Logo").GetComponent<Logo> ();

		foreach (GameObject logoLetterObject in logo.logoLetterObjects) {
			LogoLetter logoLetter = logoLetterObject.GetComponent<LogoLetter> ();
			// A slot qualifies only if it is active, expects a letter that is not a special
			// character, and is still empty for the user.
			if (logoLetterObject.activeSelf
				&& !string.IsNullOrEmpty (logoLetter.letter)
				&& !GameData.instance.SpecialCharacter (logoLetter.letter)
				&& string.IsNullOrEmpty (logoLetter.userLetter)) {
				SoundManager.instance.ButtonClickAudio ();

				logoLetter.Fill (this, false);
				logo.CheckCorrectAnswer ();
				// Stops after one slot; if no slot qualifies, the click makes no sound and changes
				// nothing.
				return;
			}
		}
	}
}
