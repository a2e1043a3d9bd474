using UnityEngine;
using UnityEngine.UI;

public class PopupHelper : MonoBehaviour {

	public Color backgroundColor = new Color (0f, 0f, 0f, 0.5f);

	GameObject background;

	// Put a background behind the popup, under the same parent
	public void AddBackground () {
		background = new GameObject (gameObject.name + " Background");
		background.AddComponent<Image> ().color = backgroundColor;
		background.transform.SetParent (transform.parent, false);
		background.transform.SetSiblingIndex (transform.GetSiblingIndex ());
	}

	// Remove the popup with its background
	public void Close () {
		if (background != null) {
			Destroy (background);
		}
		Destroy (gameObject);
	}
}
