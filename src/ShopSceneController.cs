/*
 * Runs the shop scene. Start fills the labels from Language and Configure and shows or hides the
 * banner. The pack and video buttons start a purchase or a rewarded video after a short delay.
 * OnPurchaseSuccess and OnVideoWatched add hints to GameData and refresh the top bar count.
 * Leaving the shop goes back to the Logo scene when LevelLoader.keepLogoStatus is set, clearing
 * it, and to Main otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopSceneController : MonoBehaviour {

	[Header ("Top Bar Components")]
	public Text titleText;

	[Header ("Other Components")]
	public Text hintsPackText;
	public Text freeHintsText;
	public Text hintPack1Text;
	public Text hintPack2Text;
	public Text hintPack3Text;
	public Text hintPack4Text;
	public Text hintPack1Cost;
	public Text hintPack2Cost;
	public Text hintPack3Cost;
	public Text hintPack4Cost;
	public Text watchVideoText;

	/// <summary>
	/// Blocks repeated taps. The pack and video buttons clear it after one second, but the back
	/// button never clears it because a new scene is loaded.
	/// </summary>
	bool buttonClicked;

	// Use this for initialization
	void Start () {
		titleText.text = Language.instance.TextShop;
		hintsPackText.text = Language.instance.TextHintsPack;
		freeHintsText.text = Language.instance.TextFreeHints;
		// "\n" puts the reward on a second line. With a watchVideoHint of 5, the text reads "Watch
		// video" and then "+5 Hints".
		watchVideoText.text = Language.instance.TextWatchVideo + "\n+" + Configure.instance.watchVideoHint.ToString() + " " + Language.instance.TextHints;
		hintPack1Text.text = "+ " + Configure.instance.hintPack1Hint.ToString () + " " + Language.instance.TextHints;
		hintPack2Text.text = "+ " + Configure.instance.hintPack2Hint.ToString() + " " + Language.instance.TextHints;
		hintPack3Text.text = "+ " + Configure.instance.hintPack3Hint.ToString() + " " + Language.instance.TextHints;
		hintPack4Text.text = "+ " + Configure.instance.hintPack4Hint.ToString() + " " + Language.instance.TextHints;
        hintPack1Cost.text = Language.instance.TextDollarSign + Configure.instance.hintPack1Cost.ToString();
        hintPack2Cost.text = Language.instance.TextDollarSign + Configure.instance.hintPack2Cost.ToString();
        hintPack3Cost.text = Language.instance.TextDollarSign + Configure.instance.hintPack3Cost.ToString();
        hintPack4Cost.text = Language.instance.TextDollarSign + Configure.instance.hintPack4Cost.ToString();

		//ADS
		if (Configure.instance.enableGoogleBanner &&
		    Configure.instance.IsShowBanner () &&
		    Configure.instance.showBannerOnShopScene) {
			// This is reached only when banners are enabled, IsShowBanner() is true and the shop
			// flag is on. If either of the first two checks fails, neither branch runs and the
			// banner keeps the state it had before.
			AdsManager.instance.GoogleShowBanner ();
		} else if (Configure.instance.enableGoogleBanner &&
		           Configure.instance.IsShowBanner () &&
		           !Configure.instance.showBannerOnShopScene) {
			AdsManager.instance.GoogleHideBanner ();
		}
	}

	// Update is called once per frame
	void Update () {
		// Escape key to back previous scene
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SoundManager.instance.ButtonClickAudio ();

			// Escape does not check buttonClicked, so it works even while a tap is blocked.
			if (LevelLoader.instance.keepLogoStatus) {
				LevelLoader.instance.keepLogoStatus = false;
				UnityEngine.SceneManagement.SceneManager.LoadScene ("Logo");
			} else {
				UnityEngine.SceneManagement.SceneManager.LoadScene ("Main");
			}
		}
	}

	public void BackButtonClick(){
		if (buttonClicked) {
			return;
		} else {
			buttonClicked = true;
		}

		SoundManager.instance.ButtonClickAudio ();

		if (LevelLoader.instance.keepLogoStatus) {
			LevelLoader.instance.keepLogoStatus = false;
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Logo");
		} else {
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Main");
		}
	}

	public void HintPackButtonClick(int pack){
		if (buttonClicked) {
			return;
		} else {
			buttonClicked = true;
		}

		// The one-second reset starts before the half-second purchase delay, so the button is
		// unlocked about half a second after the purchase call.
		StartCoroutine (ResetButtonClicked ());

		SoundManager.instance.ButtonClickAudio ();

		StartCoroutine (BuyHintPack (pack));
	}

	/// <summary>
	/// After the wait, the coroutine finds IAPManager by tag and asks it to buy this pack number.
	/// </summary>
	IEnumerator BuyHintPack(int pack){
		yield return new WaitForSeconds (0.5f);

		IAPManager IAP = GameObject.FindGameObjectWithTag ("IAPManager").GetComponent<IAPManager> ();
		if (IAP != null) {
			IAP.BuyHintPack (pack);
		}
	}

	IEnumerator ResetButtonClicked(){
		yield return new WaitForSeconds (1f);
		buttonClicked = false;
	}

	public void WatchVideoButtonClick(){
		if (buttonClicked) {
			return;
		} else {
			buttonClicked = true;
		}

		StartCoroutine (ResetButtonClicked ());

		SoundManager.instance.ButtonClickAudio ();

		StartCoroutine (ShowRewardedVideo ());
	}

	IEnumerator ShowRewardedVideo(){
		yield return new WaitForSeconds (0.5f);

		AdsManager.instance.WatchRewardedVideo ();
	}

	/// <summary>
	/// The success message is shown before the hints are added. A pack number outside 1 to 4 still
	/// shows the message but adds nothing. For example, pack 2 with a hintPack2Hint of 20 raises 5
	/// hints to 25.
	/// </summary>
	public void OnPurchaseSuccess(int pack){
		GameObject MasterCanvas = GameObject.Find ("Canvas");
		GameObject MessageBoxObject = Instantiate(Resources.Load(ResourceObject.purchaseMessageBoxObject)) as GameObject;
		MessageBoxObject.transform.SetParent (MasterCanvas.transform, false);
		MessageBoxObject.GetComponent<MessageBox> ().Open (Language.instance.TextPurchaseSuccessful, 1f);

		switch (pack) {
		case 1:
			GameData.instance.SetHint (GameData.instance.GetHint() + Configure.instance.hintPack1Hint);
			break;
		case 2:
			GameData.instance.SetHint (GameData.instance.GetHint() + Configure.instance.hintPack2Hint);
			break;
		case 3:
			GameData.instance.SetHint (GameData.instance.GetHint() + Configure.instance.hintPack3Hint);
			break;
		case 4:
			GameData.instance.SetHint (GameData.instance.GetHint() + Configure.instance.hintPack4Hint);
			break;
		}

		TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag ("Top Bar Icon").GetComponent<TopBarIcon> ();

		if (topBarIcon != null) {
			topBarIcon.UpdateHintNumber (GameData.instance.GetHint());
		}
	}

	/// <summary>
	/// Adds the configured reward to the stored hint count and refreshes the top bar when its
	/// component is found.
	/// </summary>
	public void OnVideoWatched(){
		GameData.instance.SetHint (GameData.instance.GetHint() + Configure.instance.watchVideoHint);

		TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag ("Top Bar Icon").GetComponent<TopBarIcon> ();

		if (topBarIcon != null) {
			topBarIcon.UpdateHintNumber (GameData.instance.GetHint());
		}
	}
}
