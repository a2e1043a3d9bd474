/*
 * Fills in one entry of the level list. An open level shows its points, found/total logos and a
 * progress bar. A locked level shows how many more logos are needed to unlock it. The level number
 * comes from the block's position among its siblings, so Show must run after the block has been
 * parented. Show also stores the visible panel's height in blockHeight, which Levels reads to
 * stack the blocks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelBlock : MonoBehaviour {

	public int level;

	[Header("Open Level")]
	public GameObject openPanel;
	public Text openLevelText;
	public Text pointNumber;
	public Text logoNumber;
	public Slider slider;
	public Text sliderPercent;

	public Text pointsText;
	public Text logosText;
	public Text startButtonText;

	[Header("Closed Level")]
	public GameObject closedPanel;
	public Text closedLevelText;
	public Text closedLevelLockedText;

	[Header("Share")]
	public bool levelOpen;
	public float blockHeight;
	private bool buttonClicked;

	public void Show() {

		level = transform.GetSiblingIndex();

		// The block at sibling index 0 hides itself, so visible levels count from 1.
		if(level == 0) {
			gameObject.SetActive(false);
			return;
		}

		if(GameData.instance.LevelOpen(level) || Configure.instance.debugOn) {

			levelOpen = true;

			openPanel.SetActive(true);
			closedPanel.SetActive(false);

			openLevelText.text = Language.instance.TextLevel + " " + level.ToString();

			// Child 0 is the open panel and child 1 the closed one, and the height is taken from
			// whichever panel is shown.
			blockHeight = transform.GetChild(0).GetComponent<RectTransform>().rect.height;

			pointNumber.text = (GameData.instance.GetLevelLogoPoint(LevelLoader.instance.quizType, level)).ToString();

			int openLogo = GameData.instance.GetLevelOpenLogo(LevelLoader.instance.quizType, level);
			int totalLogo = Configure.instance.GetLevelLogoCount(LevelLoader.instance.quizType, level);
			logoNumber.text = openLogo + "/" + totalLogo;

			// The ratio is rounded to two decimals: 7 of 9 logos gives 77.78, which rounds to 78,
			// so the slider gets 0.78 and the text reads "78%".
			float percent = Mathf.Round( (float) openLogo / totalLogo * 100f) / 100f;
			slider.value = percent;
			sliderPercent.text = (percent * 100f).ToString() + "%";

			pointsText.text = Language.instance.TextPoints;
			logosText.text = Language.instance.TextLogos;
			startButtonText.text = Language.instance.TextStart;

		}
		else {

			levelOpen = false;

			openPanel.SetActive(false);
			closedPanel.SetActive(true);

			closedLevelText.text = Language.instance.TextLevel + " " + level.ToString();

			blockHeight = transform.GetChild(1).GetComponent<RectTransform>().rect.height;

			// This subtracts logos opened across the whole quiz type from the level's requirement:
			// 30 required with 22 opened gives 8, which replaces each "%" in the locked text.
			int requireLogo = Configure.instance.GetLevelRequireLogoCount(level) - GameData.instance.GetQuizTypeOpenLogo(LevelLoader.instance.quizType);

			closedLevelLockedText.text = Language.instance.TextLevelLocked.Replace("%", requireLogo.ToString());

		}

	}

	public void PlayButtonClick() {
		// This blocks repeated taps from loading the scene twice, and it is never reset because
		// the scene changes.
		if (buttonClicked) {
			return;
		}
		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		LevelLoader.instance.level = level;
		SceneManager.LoadScene("Level");
	}

}
