/*
 * Loads the saved game data, requests the Google banner and interstitial ads when Configure
 * enables them, then opens the Main scene after a one-second wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SplashSceneController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameData.instance.LoadGameData ();

		if (Configure.instance.enableGoogleBanner) {
			AdsManager.instance.GoogleRequestBanner ();
		}

		if (Configure.instance.enableGoogleInterstitial) {
			AdsManager.instance.GoogleRequestInterstitial ();
		}

		StartCoroutine (LoadMainScene ());
	}

	IEnumerator LoadMainScene(){
		yield return new WaitForSeconds (1);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Main");
	}
}
