using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	public AudioSource efxSource;

	// UI
	[Header("UI")]
	public AudioClip buttonClick;
	
	// Game
	[Header("Game")]
	public AudioClip wrongAnswer;
	public AudioClip correctAnswer;
	public AudioClip hintBomb;

	// Multiplayer
	[Header("Multiplayer")]
	public AudioClip finishGame;

	void Awake(){
		// Check if instance already exists
		if (instance == null) {
			// If not, set instance to this
			instance = this;
		}
		// If instance already exists and it's not this:
		else if (instance != this) {
			// Then destroy this. This enforces singleton pattern.
			Destroy(gameObject);
		}
		// Sets this to not be destroyed when reloading scene
		DontDestroyOnLoad(gameObject);
	}

	// Play a single clip through the sfx source.
	public void PlaySingleSound(AudioClip clip) {
		if (PlayerPrefs.GetInt (Language.stringSoundOn) == 1) {
			efxSource.PlayOneShot (clip);
		}
	}

	public void ButtonClickAudio(){
		PlaySingleSound (buttonClick);
	}

	public void WrongAnswerAudio(){
		PlaySingleSound (wrongAnswer);
	}

	public void CorrectAnswerAudio(){
		PlaySingleSound (correctAnswer);
	}

	public void HintBombAudio(){
		PlaySingleSound (hintBomb);
	}

	public void FinishGameAudio(){
		PlaySingleSound (finishGame);
	}

	// Vibrate device
	public void Vibrate(){
		if (PlayerPrefs.GetInt (Language.stringVibrateOn) == 1) {
			Handheld.Vibrate ();
		}
	}
}
