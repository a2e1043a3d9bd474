/*
 * Handles one answer slot of the shown logo. Tapping it hands its letter back to the suggestion it
 * came from. When the Show Letter hint is enabled, a tap instead places the correct suggestion in
 * the slot and locks it, charging hints. Every change is written to GameData's per-slot list at
 * this slot's order, outside multiplayer: "0" for empty, the suggestion order plus one, and "x"
 * when locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoLetter : MonoBehaviour {

	public string letter;
	public string userLetter;
	public int order;
	public bool locked;
	public bool hintShowLetterEnable;

	// The suggestion letter this letter came from
	SuggestionLetter suggestionLetter;

	/// <summary>
	/// Locked letters ignore taps. An empty slot does something only while the Show Letter hint is
	/// on.
	/// </summary>
	public void LetterButtonClick () {
		if (locked) {
			return;
		}

		Logo logo = GameObject.FindGameObjectWithTag ("Logo").GetComponent<Logo> ();
		if (hintShowLetterEnable) {
			ShowLetter (logo);
		} else if (!string.IsNullOrEmpty (userLetter)) {
			SoundManager.instance.ButtonClickAudio ();
			GiveBack (logo);
		}
	}

	// Show Letter hint: fill in the right letter and lock it
	void ShowLetter (Logo logo) {
		SoundManager.instance.ButtonClickAudio ();

		logo.ResetHintShowLetterEnable ();
		logo.CloseMessageButton (false);

		// Emptying the slot first frees its suggestion, which may itself be the right letter.
		if (!string.IsNullOrEmpty (userLetter)) {
			GiveBack (logo);
		}

		SuggestionLetter rightLetter = FindFreeSuggestion (logo);
		// If no free suggestion matches, the first unlocked slot holding this letter gives its
		// suggestion back. Every suggestion with this letter being locked elsewhere leaves nothing
		// to take.
		if (rightLetter == null) {
			// Every suggestion with this letter is used: take one back from an unlocked letter
			foreach (GameObject logoLetterObject in logo.logoLetterObjects) {
				LogoLetter other = logoLetterObject.GetComponent<LogoLetter> ();
				if (!other.locked && letter.Equals (other.userLetter)) {
					other.GiveBack (logo);
					rightLetter = FindFreeSuggestion (logo);
					break;
				}
			}
		}

		// With no suggestion found, the method returns before anything is locked or charged.
		if (rightLetter == null) {
			return;
		}

		locked = true;
		gameObject.GetComponent<Image> ().color = Configure.instance.lockedLogoLetterColor;
		rightLetter.GetComponent<Image> ().color = Configure.instance.lockedSuggestionLetterColor;
		Fill (rightLetter, true);

		// The hint cost is charged only after the letter is placed, and only here.
		GameData.instance.SetHint (GameData.instance.GetHint () - Configure.instance.hintShowLetterCost);
		TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag ("Top Bar Icon").GetComponent<TopBarIcon> ();
		if (topBarIcon != null) {
			topBarIcon.UpdateHintNumber (GameData.instance.GetHint ());
		}

		logo.CheckCorrectAnswer ();
	}

	/// <summary>
	/// Returns the first match in list order whose object and button child are both active.
	/// </summary>
	SuggestionLetter FindFreeSuggestion (Logo logo) {
		foreach (GameObject suggestionLetterObject in logo.suggestionLetterObjects) {
			SuggestionLetter suggestion = suggestionLetterObject.GetComponent<SuggestionLetter> ();
			if (suggestionLetterObject.activeSelf
				&& suggestionLetterObject.transform.GetChild (0).gameObject.activeSelf
				&& letter.Equals (suggestion.letter)) {
				return suggestion;
			}
		}
		return null;
	}

	// Take the suggestion letter in; saved as its number, with "x" when locked
	public void Fill (SuggestionLetter suggestion, bool lockLetter) {
		suggestionLetter = suggestion;
		userLetter = suggestion.letter;
		transform.GetChild (0).GetComponent<Image> ().overrideSprite = Resources.Load<Sprite> ("Letters/" + userLetter);
		suggestion.transform.GetChild (0).gameObject.SetActive (false);

		// Worked value: a suggestion with order 4 is saved as "5", or as "5x" when locked.
		SaveLetter ((suggestion.order + 1).ToString () + (lockLetter ? "x" : string.Empty));
	}

	// Return the letter to the suggestion letter it came from
	public void GiveBack (Logo logo) {
		if (suggestionLetter == null) {
			// Filled before the scene opened: the saved number tells the suggestion letter
			int suggestionOrder = int.Parse (GameData.instance.GetListLogoLetters () [order].Replace ("x", string.Empty)) - 1;
			foreach (GameObject suggestionLetterObject in logo.suggestionLetterObjects) {
				SuggestionLetter suggestion = suggestionLetterObject.GetComponent<SuggestionLetter> ();
				if (suggestionLetterObject.activeSelf && suggestion.order == suggestionOrder) {
					suggestionLetter = suggestion;
				}
			}
		}

		suggestionLetter.transform.GetChild (0).gameObject.SetActive (true);
		suggestionLetter = null;
		userLetter = string.Empty;
		transform.GetChild (0).GetComponent<Image> ().overrideSprite = null;
		logo.filledAllLetters = false;

		SaveLetter ("0");
	}

	void SaveLetter (string value) {
		// In multiplayer the slot changes on screen but nothing is written to GameData.
		if (LevelLoader.instance.multiplayerMode) {
			return;
		}

		var userLetters = GameData.instance.GetListLogoLetters ();
		userLetters [order] = value;
		GameData.instance.SetLogoLetters (GameData.instance.GetCurrentLogoID (), string.Join ("|", userLetters.ToArray ()));
	}
}
