/*
 * Sets up one logo tile in a level. It picks a star texture depending on whether the logo is open
 * and shows the logo image. A tap opens the Logo scene for that logo, but only if an image name
 * was found for it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLogo : MonoBehaviour {

	public int order;
	public GameObject checkObject;
	public GameObject logoObject;
	public GameObject starObject;
	private bool clickable;
	private bool buttonClicked;

	public void LevelLogoInfo(int logoOrder) {
		order = logoOrder;
		LevelLoader.instance.LoadLogoInfo(order);

		// Open logos keep the check mark and use the complete-star textures. Other logos hide the
		// check and use the plain star set, whose path is the prefix plus the star count, such as
		// prefix + "2".
		if(GameData.instance.LogoOpen(order)) {
			int star = GameData.instance.GetLogoStar(GameData.instance.GetLogoIDByLogo(order));
			starObject.GetComponent<RawImage>().texture = Resources.Load<Texture2D>(ResourceObject.logoStarComplete + star.ToString());
		}
		else {
			checkObject.SetActive(false);
			int star = GameData.instance.GetLogoStar(GameData.instance.GetLogoIDByLogo(order));
			starObject.GetComponent<RawImage>().texture = Resources.Load<Texture2D>(ResourceObject.logoStar + star.ToString());
		}

		// The logoImage value read here comes after the LoadLogoInfo call for this order. If it is
		// empty, the tile stays unclickable.
		if(LevelLoader.instance.logoImage != string.Empty) {
			clickable = true;
			logoObject.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);
		}

	}

	public void OnLevelLogoClick() {
		if(clickable) {
			if (buttonClicked) {
				return;
			}
			buttonClicked = true;

			LevelLoader.instance.logo = order;

			SoundManager.instance.ButtonClickAudio();
			SceneManager.LoadScene("Logo");
		}
	}

}
