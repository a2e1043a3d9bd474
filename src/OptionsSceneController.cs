/*
 * Runs the options screen. On start it labels the sound and vibrate toggles from PlayerPrefs and
 * shows or hides the shared banner according to Configure. Each button then flips a stored
 * setting, plays a click, or opens the leaderboard or store page. A buttonClicked flag drops
 * repeated taps: most handlers clear it after one second through ResetButtonClicked, while the
 * back button leaves it set because the scene is being replaced.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class OptionsSceneController : MonoBehaviour {

    public Text titleText;
    public Text soundText;
    public Text vibrateText;
    private bool buttonClicked = false;

    void Start () {
        //Title Text
        titleText.text = Language.instance.TextOptions;

        //Sound Text Setup
        if(PlayerPrefs.GetInt(Language.stringSoundOn, 0) == 1)
        {
            soundText.text = Language.instance.TextSoundOn;
        }
        else
        {
            // A missing key reads as 0, so a fresh install shows sound as off.
            soundText.text = Language.instance.TextSoundOff;
        }

        //Vibrate Text Setup
        if(PlayerPrefs.GetInt(Language.stringVibrateOn, 0) == 1)
        {
            vibrateText.text = Language.instance.TextVibrateOn;
        }
        else
        {
            vibrateText.text = Language.instance.TextVibrateOff;
        }

        //Google Banner Ads
        if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && Configure.instance.showBannerOnOptionScene)
        {
            // With Google banners disabled neither call is made, and the banner keeps whatever
            // state the previous scene left it in.
            AdsManager.instance.GoogleShowBanner();
        }
        else if(Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnOptionScene)
        {
            AdsManager.instance.GoogleHideBanner();
        }
    }

    void Update()
    {
        // Escape, which is also the Android back key, returns to Main without going through the
        // buttonClicked guard.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SoundManager.instance.ButtonClickAudio();
            SceneManager.LoadScene("Main");
        }
    }

    public void BackButtonClick()
    {
        if(buttonClicked)
        {
            return;
        }
     
        buttonClicked = true;
        SoundManager.instance.ButtonClickAudio();
        SceneManager.LoadScene("Main");    
    }

    IEnumerator ResetButtonClicked()
    {
        yield return new WaitForSeconds(1.0f);

        buttonClicked = false;
    }

    public void SoundButtonClick()
    {
        if(buttonClicked)
        {
            return;
        }
        
        buttonClicked = true;
        // The one-second coroutine re-enables taps; the setting flip below runs immediately.
        StartCoroutine(ResetButtonClicked());

        // Toggles the stored int between 1 and 0. A missing key counts as 0, so the first tap
        // turns sound on.
        if(PlayerPrefs.GetInt(Language.stringSoundOn, 0) == 1)
        {
            PlayerPrefs.SetInt(Language.stringSoundOn, 0);
            soundText.text = Language.instance.TextSoundOff;
        }
        else
        {
            PlayerPrefs .SetInt(Language.stringSoundOn, 1);
            soundText.text = Language.instance.TextSoundOn;
        }

        SoundManager.instance.ButtonClickAudio();
    }

    public void VibrateButtonClick()
    {
        if(buttonClicked)
        {
            return;
        }
        
        buttonClicked = true;
        StartCoroutine(ResetButtonClicked());

        // Here the click sound plays before the flip, unlike in SoundButtonClick.
        SoundManager.instance.ButtonClickAudio();

        if(PlayerPrefs.GetInt(Language.stringVibrateOn, 0) == 1)
        {
            PlayerPrefs.SetInt(Language.stringVibrateOn, 0);
            vibrateText.text = Language.instance.TextVibrateOff;
        }
        else
        {
            PlayerPrefs.SetInt(Language.stringVibrateOn, 1);
            vibrateText.text = Language.instance.TextVibrateOn;
        }

        // Called on every tap, whether vibration was just turned on or off.
        SoundManager.instance.Vibrate();
    }

    public void LeaderboardButtonClick()
    {
        if(buttonClicked)
        {
            return;
        }
     
        buttonClicked = true;
        StartCoroutine(ResetButtonClicked());

        SoundManager.instance.ButtonClickAudio();
        StartCoroutine(ShowLeaderboard());
    }

    IEnumerator ShowLeaderboard()
    {
        // The half-second delay lets the click sound start before sign-in or the leaderboard UI
        // takes over.
        yield return new WaitForSeconds(0.5f);
        LeaderboardController.Show();
    }

    public void RateButtonClick()
    {
        if(buttonClicked)
        {
            return;
        }
     
        buttonClicked = true;
        StartCoroutine(ResetButtonClicked());

        SoundManager.instance.ButtonClickAudio();
        StartCoroutine(OpenURL());
    }

    IEnumerator OpenURL()
    {
        yield return new WaitForSeconds(0.5f);
        // Opens whatever string googleStoreAppID holds, so it must be a full store link for the
        // page to open.
        Application.OpenURL(Configure.instance.googleStoreAppID);
    }
}
