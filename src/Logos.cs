/*
 * Fills the logo grid for the current level. It clears old tiles from the first child container
 * and creates one LevelLogo per logo, numbered from 1. It then sizes this RectTransform to fit the
 * grid rows plus the banner gap.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logos : MonoBehaviour {

	// Use this for initialization
	void Start () {

		LevelLoader.instance.logo = 0;

		Transform container = transform.GetChild(0).transform;
		foreach (Transform child in container) {
			// Destroy takes effect at the end of the frame, so the old tiles still exist while the
			// new ones are added.
			GameObject.Destroy(child.gameObject);
		}

		int levelLogoCount = Configure.instance.GetLevelLogoCount(QUIZ_TYPE.NONE, 0);

		for(int i = 0; i < levelLogoCount; i++) {
			GameObject logoBlock = Instantiate(Resources.Load(ResourceObject.levelLogoObject)) as GameObject;
			logoBlock.transform.SetParent(container, false);
			logoBlock.GetComponent<LevelLogo>().LevelLogoInfo(i+1);
		}

		GridLayoutGroup logoGridGroup = container.GetComponent<GridLayoutGroup> ();
		float gridheight = logoGridGroup.cellSize.y;
		float gridspacing_y = logoGridGroup.spacing.y;

		int gridconstraintCount = logoGridGroup.constraintCount;
		// The row count rounds up: 10 logos at 4 per row give 3 rows.
		int containerRows = Mathf.CeilToInt ((float)levelLogoCount / gridconstraintCount);

		float containerheightPos = container.GetComponent<RectTransform>().localPosition.y;

		float googleBannerHeightGap = Configure.instance.enableGoogleBanner ? 120f : 0f;

		// With a cell of 200, spacing 20, 3 rows and a container y of -100, the height is 660 +
		// 100 = 760, or 880 with the banner. Subtracting the negative y adds the container's
		// offset from the top.
		float height = (gridheight + gridspacing_y) * containerRows - containerheightPos + googleBannerHeightGap;

		Vector2 sizeDelta = new Vector2( transform.GetComponent<RectTransform>().rect.width, height);

		transform.GetComponent<RectTransform>().sizeDelta = sizeDelta;
	}

}
