/*
 * Builds the scrolling list of levels. It clears the level and logo selection, hides existing
 * children and creates one LevelBlock per level of the current quiz type. Each block is stacked
 * below the one before it, and the container is sized to fit.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

	public float gap = 50f;

	void Start() {

		LevelLoader.instance.level = 0;
		LevelLoader.instance.logo = 0;

		foreach (Transform child in transform) {
			child.gameObject.SetActive(false);
		}

		int levelCount = Configure.instance.GetLevelCount(LevelLoader.instance.quizType);

		for(int i = 0; i < levelCount; i++) {
			// Each block is parented before Show runs, because Show reads its sibling index as the
			// level number.
			GameObject levelBlock = Instantiate(Resources.Load(ResourceObject.levelObject)) as GameObject;
			levelBlock.transform.SetParent(transform, false);
			levelBlock.GetComponent<LevelBlock>().Show();
		}

		foreach (Transform child in transform) {
			LevelBlock levelBlock = child.GetComponent<LevelBlock>();
			// Level 1 keeps its prefab position, and each later block sits gap below the bottom of
			// the block at index level-1. With a previous y of -200, height 300 and gap 50, the
			// result is -550. This relies on sibling order matching level order.
			if(levelBlock.level > 1) {
				LevelBlock prevLevelBlock = child.parent.transform.GetChild(levelBlock.level - 1).GetComponent<LevelBlock>();
				float posY = prevLevelBlock.GetComponent<RectTransform>().localPosition.y;
				float height = prevLevelBlock.blockHeight;
				child.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, posY - height - gap, 0);
			}
		}

		// The container height is the distance down to the last block's bottom plus the gap, plus
		// 120 when banners are enabled. A last y of -550, height 300 and gap 50 gives 900, or 1020
		// with the banner.
		RectTransform lastBlock = transform.GetChild(transform.childCount-1).GetComponent<RectTransform>();
		RectTransform rt = GetComponent<RectTransform>();
		float googleBannerHeightGap = Configure.instance.enableGoogleBanner ? 120f : 0f;
		rt.sizeDelta = new Vector2(rt.rect.width, -(lastBlock.localPosition.y - lastBlock.GetComponent<LevelBlock>().blockHeight - gap) + googleBannerHeightGap);
	}

}
