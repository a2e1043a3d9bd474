/*
 * Confirms a hint purchase on the logo screen. Open stores the popup type, puts the cost into the
 * cost template, shows the popup over its background and stops the Logo's show-letter button. OK
 * then branches on the stored type. The clue and skip hints subtract their Configure cost from
 * GameData, refresh the top bar count, close the popup and call into Logo. The bomb and
 * show-letter hints deduct nothing here and pass straight to Logo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonPopup : MonoBehaviour {

	public Text description;
    public Text hintCost;
	public Text cancelButtonText;
	public Text okButtonText;

	/// <summary>
	/// Set only by Open and read by OKButtonClick, so Open must run first. A type that is not
	/// handled in the switch makes OK just play the click sound.
	/// </summary>
	POPUP_TYPE myType;
	
	public void Open (string text, int cost, POPUP_TYPE popupType) {
		myType = popupType;

		description.text = text;

        // Every % in the template is replaced. For example, a cost of 2 turns "Cost: % hint" into
        // "Cost: 2 hint".
        hintCost.text = Language.instance.TextLogoCostHint.Replace("%", cost.ToString());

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

		switch (myType) {
		case POPUP_TYPE.HINT_SHOW_CLUE_1:
			HintShowClue1Click ();
			break;
		case POPUP_TYPE.HINT_SHOW_CLUE_2:
			HintShowClue2Click ();
			break;
		case POPUP_TYPE.HINT_BOMB:
			HintBombClick ();
			break;
		case POPUP_TYPE.HINT_SHOW_LETTER:
			HintShowLetterClick ();
			break;
		case POPUP_TYPE.HINT_SKIP_RIDDLE:
			HintSkipRiddle ();
			break;
		}
	}

	private void HintShowClue1Click(){
        // The amount charged comes from Configure, not from the cost passed to Open. The two must
        // match for the charge to equal the shown price.
        GameData.instance.SetHint(GameData.instance.GetHint() - Configure.instance.hintShowClue1Cost);

		// Update hint number on top bar icon
		TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag ("Top Bar Icon").GetComponent<TopBarIcon> ();
		if (topBarIcon != null) {
			topBarIcon.UpdateHintNumber (GameData.instance.GetHint());
		}

		string currentLogoID = GameData.instance.GetCurrentLogoID ();
		// Marks clue number 1 of the current logo as Open in GameData. The second clue uses 2.
		GameData.instance.SetLogoHintStatus (currentLogoID, Language.statusOpen, 1);

		GameObject LogoGO = GameObject.FindGameObjectWithTag ("Logo");
		// Changes the clue button's sprite on the Logo so it shows the bought state.
		LogoGO.GetComponent<Logo> ().hintShowClue1Button.GetComponent<SpriteSwapper> ().SwapSprite ();

		// The popup closes first. Logo then shows hintClue1, which LevelLoader parsed from the
		// logo's text file, after a delay.
		gameObject.GetComponent<PopupHelper> ().Close ();

		LogoGO.GetComponent<Logo> ().ShowInfoPopupWithDelay (LevelLoader.instance.hintClue1);
	}

	private void HintShowClue2Click(){
        GameData.instance.SetHint(GameData.instance.GetHint() - Configure.instance.hintShowClue2Cost);

		// Update hint number on top bar icon
		TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag ("Top Bar Icon").GetComponent<TopBarIcon> ();
		if (topBarIcon != null) {
			topBarIcon.UpdateHintNumber (GameData.instance.GetHint());
		}

		string currentLogoID = GameData.instance.GetCurrentLogoID ();
		GameData.instance.SetLogoHintStatus (currentLogoID, Language.statusOpen, 2);

		GameObject LogoGO = GameObject.FindGameObjectWithTag ("Logo");
		LogoGO.GetComponent<Logo> ().hintShowClue2Button.GetComponent<SpriteSwapper> ().SwapSprite ();

		gameObject.GetComponent<PopupHelper> ().Close ();

		LogoGO.GetComponent<Logo> ().ShowInfoPopupWithDelay (LevelLoader.instance.hintClue2);
	}

	private void HintBombClick(){
		gameObject.GetComponent<PopupHelper> ().Close ();

		// The bomb hint changes nothing here. Logo's BombSuggestionLetter does all the work.
		GameObject LogoGO = GameObject.FindGameObjectWithTag ("Logo");
		LogoGO.GetComponent<Logo> ().BombSuggestionLetter ();
	}

	private void HintShowLetterClick(){
		gameObject.GetComponent<PopupHelper> ().Close ();

		GameObject LogoGO = GameObject.FindGameObjectWithTag ("Logo");
		LogoGO.GetComponent<Logo> ().ShowMessageButtonWithDelay ();
	}

	private void HintSkipRiddle(){
        GameData.instance.SetHint(GameData.instance.GetHint() - Configure.instance.hintSkipRiddleCost);

		// Update hint number on top bar icon
		TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag ("Top Bar Icon").GetComponent<TopBarIcon> ();
		if (topBarIcon != null) {
			topBarIcon.UpdateHintNumber (GameData.instance.GetHint());
		}

		gameObject.GetComponent<PopupHelper> ().Close ();

		GameObject LogoGO = GameObject.FindGameObjectWithTag ("Logo");
		// The hints are already deducted and the top bar updated before Logo skips the riddle.
		LogoGO.GetComponent<Logo> ().SkipRiddle ();
	}
}
