using UnityEngine;
using UnityEngine.UI;

public class SpriteSwapper : MonoBehaviour {

	public Sprite otherSprite;

	// Show the other sprite, keeping the current one to swap back
	public void SwapSprite () {
		Image image = gameObject.GetComponent<Image> ();
		Sprite currentSprite = image.sprite;
		image.sprite = otherSprite;
		otherSprite = currentSprite;
	}
}
