/*
 * Holds the game's English strings and several storage key names as public static fields, and
 * exposes the strings through read-only instance properties. Popups and scene controllers read
 * text such as TextOK or TextHints through Language.instance, so a Language object must have run
 * Awake before they open. The PlayerPrefs keys are read by SoundManager and TopBarIcon, and
 * statusOpen is passed to GameData when a clue is bought. Because the fields are static and
 * writable, assigning one changes the text for every later reader.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language : MonoBehaviour {

	/// <summary>
	/// Stays null until the first Awake runs. Reading any Text property through it before then
	/// throws a NullReferenceException.
	/// </summary>
	public static Language instance;

	// Sound and vibrate setting

	public static string stringSoundOn = "SoundOn";
	/// <summary>
	/// Like stringSoundOn above, this is a PlayerPrefs key. SoundManager only plays effects or
	/// vibrates when the int stored under the key is exactly 1. An unset key reads as 0, so both
	/// stay off until something writes 1.
	/// </summary>
	public static string stringVibrateOn = "VibrateOn";

	// Top bar icon

	public static string stringTopBarIconHint = "TopBarIconHint";

	// Logo message last interstitial

	public static string stringLastInterstitialLogo = "LastInterstitialLogo";

	// GameData
	public static string fileName = "data.dat";
	public static string hint = "Hint";
	public static string logos = "Logos";
	public static string logoID = "Logo_ID";
	public static string logoStatus = "Logo_Status";
	public static string logoHint1Status = "Logo_Hint_1_Status";
	public static string logoHint2Status = "Logo_Hint_2_Status";
	public static string logoLetters = "Logo_Letters";
	public static string logoSuggestionLetters = "Logo_Suggestion_Letters";
	public static string logoDataVersion = "Logo_Data_Version";
	public static string logoStar = "Logo_Star";
	/// <summary>
	/// ButtonPopup passes this to GameData.SetLogoHintStatus when a clue is bought.
	/// </summary>
	public static string statusOpen = "Open";
	public static string statusClosed = "Closed";

	// Text accessors
	public string TextLevel { get { return textLevel; } }
	/// <summary>
	/// Each accessor just returns the static field of the same stem, so it always gives that
	/// field's current value. Callers still go through Language.instance.
	/// </summary>
	public string TextWrongAnswer { get { return textWrongAnswer; } }
	public string TextLogoHintShowClue1 { get { return textLogoHintShowClue1; } }
	public string TextLogoHintShowClue2 { get { return textLogoHintShowClue2; } }
	public string TextLogoHintBomb { get { return textLogoHintBomb; } }
	public string TextLogoHintShowLetter { get { return textLogoHintShowLetter; } }
	public string TextLogoSkipRiddle { get { return textLogoSkipRiddle; } }
	/// <summary>
	/// ButtonPopup.Open fills this template by replacing % with the hint cost.
	/// </summary>
	public string TextLogoCostHint { get { return textLogoCostHint; } }
	public string TextNoMatchingLetters { get { return textNoMatchingLetters; } }
	public string TextPointPlus { get { return textPointPlus; } }
	public string TextLevelLocked { get { return textLevelLocked; } }
	public string TextLoading { get { return textLoading; } }
	/// <summary>
	/// The message CheckHintPopup shows before offering the shop.
	/// </summary>
	public string TextCheckHintDescription { get { return textCheckHintDescription; } }
	public string TextPlay { get { return textPlay; } }
	public string TextMultiplayer { get { return textMultiplayer; } }
	public string TextShop { get { return textShop; } }
	public string TextOptions { get { return textOptions; } }
	public string TextLevels { get { return textLevels; } }
	public string TextPoints { get { return textPoints; } }
	/// <summary>
	/// TopBarIcon shows this label, "Pics", next to the count of open logos.
	/// </summary>
	public string TextLogos { get { return textLogos; } }
	public string TextStart { get { return textStart; } }
	public string TextClose { get { return textClose; } }
	/// <summary>
	/// TextCancel and TextOK label the two buttons of ButtonPopup and CheckHintPopup.
	/// </summary>
	public string TextCancel { get { return textCancel; } }
	public string TextOK { get { return textOK; } }
	public string TextChooseLetter { get { return textChooseLetter; } }
	public string TextHintsPack { get { return textHintsPack; } }
	/// <summary>
	/// Used as the top bar label and as the end of the shop lines. For example, a pack of 10 hints
	/// reads "+ 10 Hints".
	/// </summary>
	public string TextHints { get { return textHints; } }
	public string TextFreeHints { get { return textFreeHints; } }
	public string TextWatchVideo { get { return textWatchVideo; } }
	/// <summary>
	/// ShopSceneController puts this directly before each pack cost with no space, so a cost of 2
	/// shows as "$2".
	/// </summary>
	public string TextDollarSign { get { return textDollarSign; } }
	public string TextSignInWithGoogle { get { return textSignInWithGoogle; } }
	public string TextQuickMatch { get { return textQuickMatch; } }
	public string TextSendInvitation { get { return textSendInvitation; } }
	public string TextInbox { get { return textInbox; } }
	public string TextSignOut { get { return textSignOut; } }
	public string TextCorrectAnswer { get { return textCorrectAnswer; } }
	public string TextYou { get { return textYou; } }
	public string TextOpponent { get { return textOpponent; } }
	public string TextWaitingOpponent { get { return textWaitingOpponent; } }
	public string TextHintBonus { get { return textHintBonus; } }
	public string TextYouWin { get { return textYouWin; } }
	public string TextDraw { get { return textDraw; } }
	public string TextYouLose { get { return textYouLose; } }
	public string TextReady { get { return textReady; } }
	public string TextAccept { get { return textAccept; } }
	public string TextDecline { get { return textDecline; } }
	public string TextSomeone { get { return textSomeone; } }
	public string TextInvitationPanel { get { return textInvitationPanel; } }
	public string TextGetNewHint { get { return textGetNewHint; } }
	public string TextPurchaseSuccessful { get { return textPurchaseSuccessful; } }
	public string TextSoundOn { get { return textSoundOn; } }
	public string TextSoundOff { get { return textSoundOff; } }
	public string TextVibrateOn { get { return textVibrateOn; } }
	public string TextVibrateOff { get { return textVibrateOff; } }

	/// <summary>
	/// Keeps a single shared Language. The first object to wake becomes instance, and any later
	/// copy destroys its own GameObject. The kept object is marked DontDestroyOnLoad, so it
	/// survives the scene loads done by the controllers.
	/// </summary>
	void Awake () {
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

	/// <summary>
	/// These are the values the accessors above return. Each field is public and static, so any
	/// assignment changes the text everywhere at once.
	/// </summary>
	public static string textLevel = "Level";					// Level																	
	public static string textWrongAnswer = "Wrong Answer";		// Wrong Answer							

	// Hint message
	public static string textLogoHintShowClue1 = "Show clue sentence of the answer!";           // 1st Clue         
	public static string textLogoHintShowClue2 = "Show second clue sentence of the answer!";    // 2nd Clue         
	public static string textLogoHintBomb = "Remove letters which are not part of the solution!";                 // Bomb            
	public static string textLogoHintShowLetter = "Show a correct letter!";    // Character Show   
	public static string textLogoSkipRiddle = "Show full answer!"; 	// Skip Show
	/// <summary>
	/// The % is the placeholder for the number. Keep it in any replacement text, or the cost will
	/// not appear.
	/// </summary>
	public static string textLogoCostHint = "Cost: % hint"; 			// Each cost 1 hint			

	// Check hint popup
	public static string textCheckHintDescription = "Running out of hints. Visit our shop to get more hints.";			

	public static string textNoMatchingLetters = "No matching letters";	// No Matching Letters		
	/// <summary>
	/// This also uses % as a number placeholder, in the same way as textLogoCostHint.
	/// </summary>
	public static string textPointPlus = "Points: +%";			// Points: +%				
	public static string textLevelLocked = "Answer % pics to unlock";	// Answer % pics to unlock	
	public static string textLoading = "Loading";				// Loading						
	public static string textPlay = "Play";						// Play							
	public static string textMultiplayer = "Multiplayer";		// Multiplayer
	public static string textShop = "Shop";						// Shop							
	public static string textOptions = "Options";				// Options						
	public static string textLevels = "Levels";					// Levels						
	public static string textPoints = "Points";					// Points						
	public static string textLogos = "Pics";					// Pics	
	public static string textStart = "Start";					// Start					
	public static string textClose = "Close";					// Close					
	public static string textCancel = "Cancel";					// Cancel						
	public static string textOK = "OK";							// OK						
	public static string textChooseLetter = "Choose letter or";			// Choose letter or			
	public static string textHintsPack = "Hints pack";			// Hints pack				
	public static string textHints = "Hints";					// Hints					
	public static string textFreeHints = "Free hints";			// Free hints				
	public static string textWatchVideo = "Watch video";		// Watch video				
	/// <summary>
	/// Only the currency prefix is kept here. The amounts come from Configure.
	/// </summary>
	public static string textDollarSign = "$";			// $				

	// Google play game service
	public static string textSignInWithGoogle = "Sign in with Google"; 	// Sign in with Google		
	public static string textQuickMatch = "Quick Match";		// Quick Match				
	public static string textSendInvitation = "Invite Friends";	// Send Invitation			
	public static string textInbox = "Invitations";				// Inbox							
	public static string textSignOut = "Sign Out";				// Sign Out					
	public static string textCorrectAnswer = "Correct answer!";	// Correct answer!			
	public static string textYou = "You"; 						// You						
	public static string textOpponent = "Opponent";				// Opponent
	public static string textWaitingOpponent = "Waiting for opponent"; // Waiting for opponent
	public static string textHintBonus = "Hint bonus:";			// Hint bonus:				
	public static string textYouWin = "You Win!";				// You Win!					
	public static string textDraw = "Draw!";					// Draw!						
	public static string textYouLose = "You Lose!";				// You Lose!						
	public static string textReady = "Ready!";					// Ready!
	public static string textAccept = "Accept";					// Accept					
	public static string textDecline = "Decline";				// Decline					
	public static string textSomeone = "Someone";				// Someone			
	public static string textInvitationPanel = "is challenging you to a quiz."; // is challenging you to a quiz.

	// IAP
	public static string textGetNewHint = "Nice! You get new hint:"; // Nice! You get new hint:		
	public static string textPurchaseSuccessful = "Thank you. Your purchase was successful."; // Thank you. Your purchase was successful.	

	// Sound and vibrate messages
	public static string textSoundOn = "Sound On";				// Sound On
	public static string textSoundOff = "Sound Off";			// Sound Off
	public static string textVibrateOn = "Vibrate On";			// Vibrate On
	public static string textVibrateOff = "Vibrate Off";		// Vibrate Off
}
