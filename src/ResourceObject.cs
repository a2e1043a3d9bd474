/*
 * Holds public static asset path strings: prefab paths under Objects and texture paths under
 * Textures. The two star entries end in an underscore, so they read as name prefixes rather than
 * complete paths.
 */
using UnityEngine;

public class ResourceObject : MonoBehaviour 
{
	public static string levelLogoObject = "Objects/Level Logo";
	public static string levelObject = "Objects/Level";
	public static string messageBoxObject = "Objects/Message Box";
	public static string purchaseMessageBoxObject = "Objects/Purchase Message Box";
	public static string buttonPopupObject = "Objects/Button Popup";
	public static string infoPopupObject = "Objects/Info Popup";
	public static string messageButtonObject = "Objects/Message Button";
	public static string checkHintPopup = "Objects/Check Hint Popup";

	public static string logoStar = "Textures/Star_";
	public static string logoStarComplete = "Textures/Star_complete_";

	public static string selectedLetterButton = "Textures/Selected letter button";
}
