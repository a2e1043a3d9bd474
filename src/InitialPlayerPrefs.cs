/*
 * Sets PlayerPrefs defaults on Awake, only for keys not yet saved: sound, vibration and the
 * top-bar hint icon start at 1, the last interstitial logo at 0, and saved player choices stay
 * unchanged.
 */
using UnityEngine;

public class InitialPlayerPrefs : MonoBehaviour 
{
	void Awake () 
	{
		if (!PlayerPrefs.HasKey (Language.stringSoundOn))
		{
			PlayerPrefs.SetInt (Language.stringSoundOn, 1);
		}

		if (!PlayerPrefs.HasKey (Language.stringVibrateOn))
		{
			PlayerPrefs.SetInt (Language.stringVibrateOn, 1);
		}

		if (!PlayerPrefs.HasKey (Language.stringTopBarIconHint))
		{
			PlayerPrefs.SetInt (Language.stringTopBarIconHint, 1);
		}

		if (!PlayerPrefs.HasKey (Language.stringLastInterstitialLogo))
		{
			PlayerPrefs.SetInt (Language.stringLastInterstitialLogo, 0);
		}
	}
}
