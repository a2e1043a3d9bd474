/*
 * Runs one logo-guessing screen. Start loads the current logo's data into LevelLoader and, based
 * on its saved status in GameData, builds either the closed panel or the open panel. In the closed
 * panel the player fills letter slots from a pool of suggestion tiles and spends hints. The open
 * panel shows the revealed answer and links to the neighbouring logos. Hint buttons check the
 * balance with CheckHint and open a confirmation popup, while public methods such as
 * BombSuggestionLetter, ShowMessageButtonWithDelay and SkipRiddle carry out the hint effects.
 * CheckCorrectAnswer compares the filled slots with the answer and routes a correct board to
 * CorrectAnswer, which saves the status and switches panels. A parallel set of Multiplayer methods
 * builds the same panels without saved progress and hands timing and round flow to
 * MultiplayerSceneController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Panel references are assigned in the Inspector. The three lists are filled at runtime from the
/// row children of logoLetters, suggestionLetters and openLogoLetters in hierarchy order, so list
/// index i lines up with entry i of LevelLoader's logoTexts or enableTexts.
/// </summary>
public class Logo : MonoBehaviour
{
    // UI Components
    [Header("Closed Logo")]
    public GameObject closedLogoPanel;
    /// <summary>
    /// Parent of row objects whose children are the answer slots. Each slot carries a LogoLetter
    /// component and a child button at index 0 whose Image shows the letter sprite.
    /// </summary>
    public GameObject logoLetters;
    /// <summary>
    /// Parent of rows of suggestion tiles. Each tile has a SuggestionLetter component and a
    /// background Image that is tinted when locked or bombed. Its child 0 is the letter image, and
    /// that child's active state marks the tile as still available.
    /// </summary>
    public GameObject suggestionLetters;
    public Button logoImage;
    public Button hintShowClue1Button;
    public Button hintShowClue2Button;
    public Button hintBombButton;
    public Button hintShowLetterButton;
    public Button hintSkipRiddleButton;
    /// <summary>
    /// Set true by CheckCorrectAnswer once every fillable slot holds a user letter, whether or not
    /// the answer is right; nothing in this class sets it back to false.
    /// </summary>
    public bool filledAllLetters;

    [Header("Open Logo")]
    public GameObject openLogoPanel;
    public Button openLogoImage;
    /// <summary>
    /// Same row-of-slots layout as logoLetters, used by the open panel and by SetScrollContentSize
    /// to count visible rows.
    /// </summary>
    public GameObject openLogoLetters;
    public Text openLogoInfo;
    /// <summary>
    /// Its height is recomputed by SetScrollContentSize from the visible letter rows and the height
    /// of the info text.
    /// </summary>
    public GameObject scrollContent;
    /// <summary>
    /// Shows the point gain in single player, or the correct or wrong verdict in multiplayer.
    /// </summary>
    public Text pointPlus;
    public Text closeButtonText;
    /// <summary>
    /// Shown only when ShowOpenLogoUI grants the periodic bonus hints.
    /// </summary>
    public GameObject bonusHint;
    public Text bonusHintText;

    // Buttons
    public GameObject openLogoButtons;
    public Button prevLogoButton;
    public Button nextLogoButton;
    public Button closeButton;
    /// <summary>
    /// Thumbnails of the neighbouring logos; ShowOpenLogoUI hides them at the first and last logo
    /// index.
    /// </summary>
    public Image prevLogoImage;
    public Image nextLogoImage;

    /// <summary>
    /// The builders index this list directly with the logoTexts index, so the scene needs at least
    /// as many slot objects as logoTexts has entries. The lists are only ever appended to.
    /// </summary>
    public List<GameObject> logoLetterObjects = new List<GameObject>();
    public List<GameObject> suggestionLetterObjects = new List<GameObject>();
    public List<GameObject> openLogoLetterObjects = new List<GameObject>();

    // Avoid button clicked repeatedly.
    private bool buttonClicked = false;

    // Initialization
    void Start()
    {
        // Don't show closed UI in Multiplayer mode.
        if (LevelLoader.instance.multiplayerMode) return;

        // Load logo info of current logo and show to user.
        LevelLoader.instance.LoadLogoInfo(0);

        // The saved status picks the panel: a closed logo restores the puzzle in progress, and any
        // other status shows the answer. ShowOpenLogoUI is called without the bonus flag here, so
        // revisiting a solved logo grants no bonus hints.
        if (GameData.instance.GetLogoStatus(null, 0) == Language.statusClosed)
        {
            ShowClosedLogoUI();
        }
        else
        {
            ShowOpenLogoUI();
        }
    }

    // Hint Button on closed Logo UI.
    public void HintFbTwitterClick()
    {
        // Only plays the click sound; no hint is granted or charged in this method.
        SoundManager.instance.ButtonClickAudio();
    }

    /// <summary>
    /// Handles both clue buttons by the clue argument; values other than 1 or 2 only play the click
    /// sound. The balance check runs first, so even an already opened clue is shown only when the
    /// player holds at least that clue's cost, though this method deducts nothing itself. An
    /// unopened clue gets a confirmation popup, and an opened one is shown straight away in an info
    /// popup.
    /// </summary>
    public void HintShowClueClick(int clue)
    {
        SoundManager.instance.ButtonClickAudio();
        if (clue == 1)
        {
            if (!CheckHint(Configure.instance.hintShowClue1Cost))
            {
                return;
            }
        }
        else if (clue == 2)
        {
            if (!CheckHint(Configure.instance.hintShowClue2Cost))
            {
                return;
            }
        }

        // Open ButtonPopup to confirm hint usage.
        if (clue == 1)
        {
            if (GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 1) == Language.statusClosed)
            {
                // The tag lookup keeps a single confirmation popup on screen; a second tap while
                // one is open does nothing.
                if (GameObject.FindGameObjectWithTag("Button Popup") == null)
                {
                    GameObject parent = transform.parent.gameObject;
                    GameObject buttonPopupWindow = Instantiate(Resources.Load(ResourceObject.buttonPopupObject)) as GameObject;
                    // Passing false keeps the prefab's local position and scale when the popup is
                    // placed under this object's parent, inside the same UI hierarchy.
                    buttonPopupWindow.transform.SetParent(parent.transform, false);
                    // The POPUP_TYPE value identifies which hint the popup is confirming, and the
                    // cost shown comes from Configure.
                    buttonPopupWindow.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintShowClue1, Configure.instance.hintShowClue1Cost, POPUP_TYPE.HINT_SHOW_CLUE_1);
                }
            }
            else
            {
                ShowInfoPopup(LevelLoader.instance.hintClue1);
            }
        }
        else if (clue == 2)
        {
            if (GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 2) == Language.statusClosed)
            {
                if (GameObject.FindGameObjectWithTag("Button Popup") == null)
                {
                    GameObject parent = transform.parent.gameObject;
                    GameObject buttonPopupWindow = Instantiate(Resources.Load(ResourceObject.buttonPopupObject)) as GameObject;
                    buttonPopupWindow.transform.SetParent(parent.transform, false);
                    buttonPopupWindow.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintShowClue2, Configure.instance.hintShowClue2Cost, POPUP_TYPE.HINT_SHOW_CLUE_2);
                }
            }
            else
            {
                ShowInfoPopup(LevelLoader.instance.hintClue2);
            }
        }
    }

    /// <summary>
    /// Same confirm flow as the clue buttons, for the bomb hint. The actual tile removal and hint
    /// deduction happen in BombSuggestionLetter.
    /// </summary>
    public void HintBombClick()
    {
        SoundManager.instance.ButtonClickAudio();
        if (!CheckHint(Configure.instance.hintBombCost)) return;

        // Open ButtonPopup to confirm hint usage.
        if (GameObject.FindGameObjectWithTag("Button Popup") == null)
        {
            GameObject parent = transform.parent.gameObject;
            GameObject buttonPopupWindow = Instantiate(Resources.Load(ResourceObject.buttonPopupObject)) as GameObject;
            buttonPopupWindow.transform.SetParent(parent.transform, false);
            buttonPopupWindow.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintBomb, Configure.instance.hintBombCost, POPUP_TYPE.HINT_BOMB);
        }
    }

    /// <summary>
    /// Confirm flow for revealing a letter. Marking the empty slots as targets is done by
    /// ShowMessageButton.
    /// </summary>
    public void HintShowLetter()
    {
        SoundManager.instance.ButtonClickAudio();
        if (!CheckHint(Configure.instance.hintShowLetterCost)) return;

        // Open ButtonPopup to confirm hint usage.
        if (GameObject.FindGameObjectWithTag("Button Popup") == null)
        {
            GameObject parent = transform.parent.gameObject;
            GameObject buttonPopupWindow = Instantiate(Resources.Load(ResourceObject.buttonPopupObject)) as GameObject;
            buttonPopupWindow.transform.SetParent(parent.transform, false);
            buttonPopupWindow.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintShowLetter, Configure.instance.hintShowLetterCost, POPUP_TYPE.HINT_SHOW_LETTER);
        }
    }

    /// <summary>
    /// Confirm flow for skipping the riddle; SkipRiddle then solves the logo.
    /// </summary>
    public void HintSkipRiddle()
    {
        SoundManager.instance.ButtonClickAudio();
        if (!CheckHint(Configure.instance.hintSkipRiddleCost)) return;

        // Open ButtonPopup to confirm hint usage.
        if (GameObject.FindGameObjectWithTag("Button Popup") == null)
        {
            GameObject parent = transform.parent.gameObject;
            GameObject buttonPopupWindow = Instantiate(Resources.Load(ResourceObject.buttonPopupObject)) as GameObject;
            buttonPopupWindow.transform.SetParent(parent.transform, false);
            buttonPopupWindow.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoSkipRiddle, Configure.instance.hintSkipRiddleCost, POPUP_TYPE.HINT_SKIP_RIDDLE);
        }
    }

    // Return if we have enough Hint to use or not.
    bool CheckHint(int cost)
    {
        // Returns true when the stored hint count covers the cost: 3 hints with a cost of 3
        // passes, and 2 hints with a cost of 3 fails. On failure it opens the out-of-hints popup,
        // at most once thanks to the tag guard, and the caller returns before any confirmation
        // popup.
        int hintNumber = GameData.instance.GetHint();
        if (hintNumber < cost)
        {
            if (GameObject.FindGameObjectWithTag("Check Hint Popup") == null)
            {
                GameObject parent = transform.parent.gameObject;
                GameObject checkHintPopupWindow = Instantiate(Resources.Load(ResourceObject.checkHintPopup)) as GameObject;
                checkHintPopupWindow.transform.SetParent(parent.transform, false);
                checkHintPopupWindow.GetComponent<CheckHintPopup>().Open();
            }
            return false;
        }
        return true;
    }

    // When user answered, display Open Logo UI
    void ShowOpenLogoUI(bool bonus = false)
    {
        // Builds the answer view for the logo whose data is currently in LevelLoader. Order
        // matters here. Everything drawn from the current logo's LevelLoader fields is read before
        // the prev and next sections, because those call LoadLogoInfo for the neighbours and the
        // fields read afterwards belong to them. The bonus flag is passed only by CorrectAnswer,
        // so the hint reward is considered only at the moment of solving.
        openLogoPanel.SetActive(true);
        openLogoButtons.SetActive(true);
        closedLogoPanel.SetActive(false);

        // Add logo letter to list.
        foreach (Transform rowLetters in openLogoLetters.transform)
        {
            GameObject rowObjects = rowLetters.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                // Flattens the rows into one list so that index i matches logoTexts[i].
                openLogoLetterObjects.Add(letterObject.gameObject);
            }
        }

        // Set logo image 
        openLogoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

        // Set up logo letters
        for (int i = 0; i < LevelLoader.instance.logoTexts.Count; i++)
        {
            string letter = LevelLoader.instance.logoTexts[i];
            // An empty entry means no slot at this position, so the slot object is hidden.
            if (letter == string.Empty)
            {
                openLogoLetterObjects[i].SetActive(false);
            }
            else
            {

                GameObject button = openLogoLetterObjects[i].transform.GetChild(0).gameObject;
                // Assign letter for LogoLetter to avoid User changing letter.
                openLogoLetterObjects[i].GetComponent<LogoLetter>().letter = letter;
                // _space keeps the slot in the layout but makes its background transparent and
                // hides its letter button, leaving a visible gap.
                if (letter == "_space")
                {
                    Color newColor = openLogoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    openLogoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.gameObject.SetActive(false);                    
                }
                else if (GameData.instance.SpecialCharacter(letter))
                {
                    // Characters accepted by GameData.SpecialCharacter show their sprite with no
                    // slot background, so they read as fixed text rather than as a slot.
                    Color newColor = openLogoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    openLogoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letter);
                }
                else
                {
                    // The open view draws the correct letter straight from the answer, not the
                    // player's input.
                    button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letter);
                }
            }
        }

        // Set up logo info
        openLogoInfo.text = LevelLoader.instance.hintClue1 + " " + LevelLoader.instance.hintClue2;

        // Set up close button
        closeButtonText.text = Language.instance.TextClose;

        // Set scroll content size based on content
        StartCoroutine(SetScrollContentSize());

        // Set up point
        pointPlus.text = Language.instance.TextPointPlus.Replace("%", LevelLoader.instance.star.ToString());

        // Set Prev button
        if (LevelLoader.instance.logo <= 1)
        {
            // Logo indexes start at 1 here, so index 1 or lower has no previous logo.
            prevLogoImage.gameObject.SetActive(false);
        }
        else
        {
            prevLogoImage.gameObject.SetActive(true);
            int prevLogoIndex = LevelLoader.instance.logo - 1;
            // LoadLogoInfo replaces LevelLoader's logo data with the neighbour's, which is why the
            // image name is read right after this call.
            LevelLoader.instance.LoadLogoInfo(prevLogoIndex);
            prevLogoImage.overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);
        }

        // Set Next button
        if (LevelLoader.instance.logo >= Configure.instance.GetLevelLogoCount())
        {
            // Hidden on the last logo of the level, for example logo 20 when GetLevelLogoCount
            // returns 20.
            nextLogoImage.gameObject.SetActive(false);
        }
        else
        {
            nextLogoImage.gameObject.SetActive(true);
            int nextLogoIndex = LevelLoader.instance.logo + 1;
            LevelLoader.instance.LoadLogoInfo(nextLogoIndex);
            nextLogoImage.overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);
        }


        // Show new Hint reward.
        if (GameData.instance.GetTotalOpenLogo() % Configure.instance.bonusHintEveryLogo == 0 && bonus)
        {
            // Granted when bonus is set and the total number of opened logos is a multiple of
            // bonusHintEveryLogo. With an interval of 5, solving the 10th logo adds
            // bonusHintNumberAdd hints, and solving the 11th adds none.
            bonusHint.SetActive(true);
            bonusHintText.text = Language.instance.TextGetNewHint + " " + Configure.instance.bonusHintNumberAdd.ToString();
            // The reward is saved at once, and the top bar below then shows the new total.
            GameData.instance.SetHint(GameData.instance.GetHint() + Configure.instance.bonusHintNumberAdd);
        }
        else
        {
            bonusHint.SetActive(false);
        }

        // Refreshes both top bar counters after the status change and any bonus. The null check
        // covers a tagged object that lacks the TopBarIcon component.
        TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>();
        if (topBarIcon != null)
        {
            // Display the number of user-opened logos
            topBarIcon.UpdateLogoNumber(GameData.instance.GetTotalOpenLogo());

            // Display the number of User's hint
            topBarIcon.UpdateHintNumber(GameData.instance.GetHint());
        }
    }

    // Set scroll content size when display logo
    IEnumerator SetScrollContentSize()
    {
        // Waits one frame so the text just assigned to openLogoInfo has been laid out and its rect
        // height reflects the new content before it is measured.
        yield return null;
        // Get info text height which can be changed as Text size.
        float infoHeight = openLogoInfo.GetComponent<RectTransform>().rect.height;

        // count number of logo letter rows
        int count = 0;
        // A row counts once if any of its slots is active; rows whose slots were all hidden for
        // empty entries add no height.
        foreach (Transform rowLetters in openLogoLetters.transform)
        {
            GameObject rowObjects = rowLetters.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                if (letterObject.gameObject.activeSelf)
                {
                    count++;
                    break;
                }
            }
        }

        // Count the logo height based on logo number
        float logoHeight = count * 80;
        // Each row is 80 units tall with a 30-unit gap. With 2 active rows the info text is placed
        // at y = -190, and with an info height of 120 the content height becomes 120 + 160 + 30 =
        // 310.
        float rowHeight = 80;
        float space = 30;
        openLogoInfo.GetComponent<RectTransform>().localPosition = new Vector3(openLogoInfo.GetComponent<RectTransform>().localPosition.x, -count * rowHeight - space, 0);

        RectTransform rt = scrollContent.GetComponent<RectTransform>();
        // Only the height changes; the width keeps its current sizeDelta.
        rt.sizeDelta = new Vector2(rt.sizeDelta.x, infoHeight + logoHeight + space);
    }


    // When app loaded first, always display closed Logo UI
    void ShowClosedLogoUI()
    {
        // Rebuilds the puzzle in progress from saved data. Slot letters come from LevelLoader, the
        // player's placements from GetListLogoLetters, and the tile pool from
        // GetListLogoSuggestionLetters. A saved placement is a 1-based index into the suggestion
        // list, with an optional trailing x for a locked slot. A saved suggestion is a letter
        // name, with an optional trailing 0 for a bombed tile.
        openLogoPanel.SetActive(false);
        openLogoButtons.SetActive(false);
        closedLogoPanel.SetActive(true);

        // Disable Hint Show Clue 1 button if there is no hint clue 1
        if (LevelLoader.instance.hintClue1.Equals(string.Empty))
        {
            // A logo without this clue gets a disabled button rather than a hidden one.
            hintShowClue1Button.interactable = false;
        }
        else
        {
            // If we opened clue 1 before, turn on its sprite to indicate that we opened it.
            if (GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 1) == Language.statusOpen)
            {
                // SwapSprite marks an already opened clue; tapping it then leads to the info popup
                // instead of a confirmation.
                hintShowClue1Button.GetComponent<SpriteSwapper>().SwapSprite();
            }
        }

        // Disable Hint Show Clue 2 button if there is no hint clue 2
        if (LevelLoader.instance.hintClue2.Equals(string.Empty))
        {
            hintShowClue2Button.interactable = false;
        }
        else
        {
            // If we opened clue 2 before, turn on its sprite to indicate that we opened it.
            if (GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 2) == Language.statusOpen)
            {
                hintShowClue2Button.GetComponent<SpriteSwapper>().SwapSprite();
            }
        }

        // Add logo letter to list.
        foreach (Transform rowLetters in logoLetters.transform)
        {
            GameObject rowObjects = rowLetters.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                // Flattened in hierarchy order so index i matches logoTexts[i].
                logoLetterObjects.Add(letterObject.gameObject);
            }
        }

        // Add suggestion letter to list.
        foreach (Transform rowSuggestionLetter in suggestionLetters.transform)
        {
            GameObject rowObjects = rowSuggestionLetter.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                // Flattened in hierarchy order so index i matches enableTexts[i].
                suggestionLetterObjects.Add(letterObject.gameObject);
            }
        }

        // Set logo image
        logoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

        // Set up logo letters
        int letterOrder = 0;
        // letterOrder counts only fillable slots, skipping empty, _space and special-character
        // entries, because the saved placement list has one entry per fillable slot. For logoTexts
        // A, _space, B, slot A reads saved entry 0 and slot B reads entry 1.
        for (int i = 0; i < LevelLoader.instance.logoTexts.Count; i++)
        {
            string letter = LevelLoader.instance.logoTexts[i];
            if (letter == string.Empty)
            {
                logoLetterObjects[i].SetActive(false);
            }
            else
            {

                GameObject button = logoLetterObjects[i].transform.GetChild(0).gameObject;
                // Assign letter for LogoLetter to avoid User changing letter.
                logoLetterObjects[i].GetComponent<LogoLetter>().letter = letter;

                if (letter == "_space")
                {
                    Color newColor = logoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    logoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.gameObject.SetActive(false);
                }
                else if (GameData.instance.SpecialCharacter(letter))
                {
                    Color newColor = logoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    logoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letter);
                }
                else
                {

                    // Load suggestion letter.
                    List<string> listSuggestionLetters = GameData.instance.GetListLogoSuggestionLetters();
                    // Load user current letter.
                    List<string> userLetters = GameData.instance.GetListLogoLetters();
                    // A saved value of 0 or less leaves the slot empty, and a value N above 0
                    // shows suggestion N-1. For example, 3x is a locked slot that shows suggestion
                    // index 2.
                    string userLetter = userLetters[letterOrder];

                    // Check this letter is locked.
                    if (userLetter.Contains("x"))
                    {
                        // A locked slot is flagged and tinted, then its trailing x is stripped so
                        // the rest parses as a number.
                        logoLetterObjects[i].GetComponent<LogoLetter>().locked = true;
                        logoLetterObjects[i].GetComponent<Image>().color = Configure.instance.lockedLogoLetterColor;

                        // Remove "x" to show correct letter.
                        userLetter = userLetter.Remove(userLetter.Length - 1);
                    }

                    // Get user letter from suggestion letters
                    if (int.Parse(userLetter) > 0)
                    {
                        // The shown letter is also stored as userLetter, so CheckCorrectAnswer and
                        // BombSuggestionLetter can work from the slot objects without re-reading
                        // saved data.
                        button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + listSuggestionLetters[int.Parse(userLetter) - 1]);
                        logoLetterObjects[i].GetComponent<LogoLetter>().userLetter = listSuggestionLetters[int.Parse(userLetter) - 1];
                    }
                    // order ties the slot back to its position in the saved placement list.
                    logoLetterObjects[i].GetComponent<LogoLetter>().order = letterOrder;

                    letterOrder++;
                }
            }
        }

        // Set up suggestion letters
        letterOrder = 0;
        // letterOrder restarts and now counts enabled tiles, matching the saved suggestion list,
        // which has one entry per enabled tile.
        for (int i = 0; i < LevelLoader.instance.enableTexts.Count; i++)
        {
            int enable = LevelLoader.instance.enableTexts[i];
            // An enableTexts value of 0 means no tile at this position.
            if (enable == 0)
            {
                suggestionLetterObjects[i].SetActive(false);
            }
            else
            {
                List<string> userSLetters = GameData.instance.GetListLogoSuggestionLetters();
                List<string> userLetters = GameData.instance.GetListLogoLetters();

                string userSLetter = userSLetters[letterOrder];
                // A trailing 0 marks a tile removed by the bomb hint. It is stripped to get the
                // letter name, and the tile's button is hidden and tinted.
                if (userSLetter.Contains("0"))
                {
                    // Remove "0" character
                    userSLetter = userSLetter.Remove(userSLetter.Length - 1);
                    suggestionLetterObjects[i].transform.GetChild(0).gameObject.SetActive(false);
                    suggestionLetterObjects[i].GetComponent<Image>().color = Configure.instance.lockedSuggestionLetterColor;
                }

                GameObject button = suggestionLetterObjects[i].transform.GetChild(0).gameObject;
                button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + userSLetter);
                suggestionLetterObjects[i].GetComponent<SuggestionLetter>().letter = userSLetter;

                // Check used Suggestion Letter
                suggestionLetterObjects[i].GetComponent<SuggestionLetter>().order = letterOrder;
                // A tile is in use when its 1-based position appears in the placement list, either
                // plain or with x. List.Contains compares whole entries, so tile 3 matches 3 or 3x
                // but not 13. A used tile loses its button because its letter now sits in a slot.
                if (userLetters.Contains((letterOrder + 1).ToString()) || userLetters.Contains((letterOrder + 1).ToString() + "x"))
                {
                    // Hide this suggestion letter
                    button.SetActive(false);

                    // The locked suggestion letter is showed.
                    if (userLetters.Contains((letterOrder + 1).ToString() + "x"))
                    {
                        // A tile that feeds a locked slot also gets the locked suggestion colour.
                        suggestionLetterObjects[i].GetComponent<Image>().color = Configure.instance.lockedSuggestionLetterColor;
                    }
                }

                letterOrder++;
            }
        }

    }

    // When user answered correctly
    public void CorrectAnswer()
    {
        // Reached from CheckCorrectAnswer on a right answer and from SkipRiddle. The status is
        // saved first so that GetTotalOpenLogo already includes this logo when it goes to the
        // leaderboard and when ShowOpenLogoUI(true) tests the bonus interval.
        SoundManager.instance.CorrectAnswerAudio();

        // Save status to opened.
        GameData.instance.SetLogoStatus(GameData.instance.GetCurrentLogoID(), Language.statusOpen);
        // Report total open logo to leaderboard
        LeaderboardController.ReportScore(GameData.instance.GetTotalOpenLogo());

        // Display interstitial.
        if (Configure.instance.enableGoogleInterstitial)
        {
            // Started before the open panel is built, but the coroutine waits half a second, so
            // the ad follows the switch.
            StartCoroutine(CorrectAnswerInterstitial());
        }

        // Show the open logo UI
        ShowOpenLogoUI(true);
    }

    // Check and show interstitial when opening a new logo.
    public IEnumerator CorrectAnswerInterstitial()
    {
        yield return new WaitForSeconds(0.5f);

        // The config flag is checked again after the delay.
        if (Configure.instance.enableGoogleInterstitial)
        {
            // PlayerPrefs keeps the open count at the last ad, or 0 if none was shown. With
            // showInterstitialEveryLogo at 3 and a last count of 6, a current count of 9 shows an
            // ad and stores 9, while a count of 8 waits.
            int lastLogoInterstitial = PlayerPrefs.GetInt(Language.stringLastInterstitialLogo, 0);
            int currentLogoOpenNumber = GameData.instance.GetTotalOpenLogo();
            // Open interstitial by logo
            if (currentLogoOpenNumber - lastLogoInterstitial >= Configure.instance.showInterstitialEveryLogo)
            {
                PlayerPrefs.SetInt(Language.stringLastInterstitialLogo, currentLogoOpenNumber);
                AdsManager.instance.GoogleShowInterstitial();
            }
        }
    }


    // When User continues or Skip a logo, check if we can fill suggestionLetters into logoLetter to finish
    public void CheckCorrectAnswer(bool showWrongMessage = true)
    {
        // Does nothing until every fillable slot has a user letter, then compares each slot's
        // userLetter with its answer letter. Empty entries and markers such as _space, _dash or
        // _slash are skipped in both passes because the player never fills them. A full, correct
        // board goes to CorrectAnswer, or to MultiplayerCorrectAnswer in multiplayer. A full,
        // wrong board vibrates the device and shows the wrong-answer message.
        bool filledAll = true;
        bool correctAnswer = true;

        // Check filled all letters or not.
        foreach (GameObject logoLetter in logoLetterObjects)
        {
            string originLetter = logoLetter.GetComponent<LogoLetter>().letter;
            if (!string.IsNullOrEmpty(originLetter)
                && originLetter != "_space"
                && originLetter != "_enter"
                && originLetter != "_dash"
                && originLetter != "_and"
                && originLetter != "_quote"
                && originLetter != "_exclamation"
                && originLetter != "_plus"
                && originLetter != "_slash")
            {
                string userLetter = logoLetter.GetComponent<LogoLetter>().userLetter;
                if (string.IsNullOrEmpty(userLetter))
                {
                    filledAll = false;
                    // One empty slot is enough to stop, and filledAllLetters keeps its previous
                    // value.
                    break;
                }
            }
        }

        if (filledAll)
        {
            filledAllLetters = true;
            // Check all letters are correct or not.
            foreach (GameObject logoLetter in logoLetterObjects)
            {
                string originLetter = logoLetter.GetComponent<LogoLetter>().letter;
                if (!string.IsNullOrEmpty(originLetter)
                    && originLetter != "_space"
                    && originLetter != "_enter"
                    && originLetter != "_dash"
                    && originLetter != "_and"
                    && originLetter != "_quote"
                    && originLetter != "_exclamation"
                    && originLetter != "_plus"
                    && originLetter != "_slash")
                {
                    string userLetter = logoLetter.GetComponent<LogoLetter>().userLetter;
                    // The comparison is exact, case-sensitive string equality of the two letter
                    // names.
                    if (!originLetter.Equals(userLetter))
                    {
                        correctAnswer = false;
                        break;
                    }
                }
            }

            if (correctAnswer)
            {
                if (!LevelLoader.instance.multiplayerMode)
                {
                    CorrectAnswer();
                }
                else
                {
                    MultiplayerCorrectAnswer();
                }
            }
            else
            {
                // Show message - Wrong answer
                SoundManager.instance.Vibrate();
                // ShowMessageBox also plays the wrong-answer sound, because it recognises this
                // exact message text.
                ShowMessageBox(Language.instance.TextWrongAnswer);
            }
        }
    }

    // Show info that used clue 1, 2 when user tapped in ClosedLogoPanel
    public void ShowInfoPopup(string infoText)
    {
        // The tag guard keeps a single info popup; any call made while one is open is ignored and
        // its text is dropped.
        if (GameObject.FindGameObjectWithTag("Info Popup") == null)
        {
            GameObject parent = transform.parent.gameObject;
            GameObject infoPopupWindow = Instantiate(Resources.Load(ResourceObject.infoPopupObject)) as GameObject;
            infoPopupWindow.transform.SetParent(parent.transform, false);
            infoPopupWindow.GetComponent<InfoPopup>().Open(infoText);
        }
    }

    // Show info that user hint clue 1 with delay
    public void ShowInfoPopupWithDelay(string infoText)
    {
        // Runs through a coroutine so the info appears only after the confirmation popup has
        // closed.
        StartCoroutine(HintShowClueInfoPopup(infoText));
    }

    /// <summary>
    /// Polls every 0.1 s while any Button Popup exists (a missing object converts to false), then
    /// waits another 0.2 s before showing the info popup.
    /// </summary>
    IEnumerator HintShowClueInfoPopup(string infoText)
    {
        while (GameObject.FindGameObjectWithTag("Button Popup"))
        {
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.2f);

        ShowInfoPopup(infoText);
    }

    // Show message box
    public void ShowMessageBox(string message, float delay = 0.0f)
    {
        // Unlike the other popups there is no tag guard here, so each call adds another message
        // box. The delay is passed straight to MessageBox.Open.
        GameObject parent = transform.parent.gameObject;
        GameObject messageBox = Instantiate(Resources.Load(ResourceObject.messageBoxObject)) as GameObject;
        messageBox.transform.SetParent(parent.transform, false);
        messageBox.GetComponent<MessageBox>().Open(message, delay);

        // The wrong-answer sound is tied to this exact localized text rather than to a flag.
        if (message.Equals(Language.instance.TextWrongAnswer))
        {
            SoundManager.instance.WrongAnswerAudio();
        }
    }

    // Close message button if it shows message
    public void CloseMessageButton(bool forced = false)
    {
        // When forced, the button object is destroyed at once; otherwise MessageButton.Close is
        // called on it.
        if (GameObject.FindGameObjectWithTag("Message Button") != null)
        {
            if (forced)
            {
                Destroy(GameObject.FindGameObjectWithTag("Message Button").gameObject);
            }
            else
            {
                GameObject.FindGameObjectWithTag("Message Button").GetComponent<MessageButton>().Close();
            }
        }
    }

    // Show message button with delay.
    public void ShowMessageButtonWithDelay()
    {
        // Runs through a coroutine so the button waits for the hint confirmation popup to close
        // first.
        StartCoroutine(ShowMessageButton());
    }

    // Show Message Button, check Hint Show Letter can be used or not,
    IEnumerator ShowMessageButton()
    {
        // Don't show message button if there is a buttonpopup show in screen
        while (GameObject.FindGameObjectWithTag("Button Popup"))
        {
            // Polls every 0.1 s until no Button Popup remains, then waits 0.2 s more, as
            // HintShowClueInfoPopup does.
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.2f);

        // The message button is created only once. If one is already shown, the slot marking below
        // still runs.
        if (GameObject.FindGameObjectWithTag("Message Button") == null)
        {
            GameObject parent = transform.parent.gameObject;
            GameObject messageButton = Instantiate(Resources.Load(ResourceObject.messageButtonObject)) as GameObject;
            messageButton.transform.SetParent(parent.transform, false);
            messageButton.GetComponent<MessageButton>().Open();
        }

        yield return new WaitForSeconds(0.3f);
        // After another 0.3 s, every fillable slot without a user letter is flagged with
        // hintShowLetterEnable and given the selected-letter sprite, marking it as a target for
        // the show-letter hint. Slots that already hold a letter, right or wrong, are not marked.
        foreach (GameObject logoLetter in logoLetterObjects)
        {
            if (string.IsNullOrEmpty(logoLetter.GetComponent<LogoLetter>().userLetter)
                && !string.IsNullOrEmpty(logoLetter.GetComponent<LogoLetter>().letter)
                && logoLetter.GetComponent<LogoLetter>().letter != "_space"
                && logoLetter.GetComponent<LogoLetter>().letter != "_enter"
                && logoLetter.GetComponent<LogoLetter>().letter != "_dash"
                && logoLetter.GetComponent<LogoLetter>().letter != "_and"
                && logoLetter.GetComponent<LogoLetter>().letter != "_quote"
                && logoLetter.GetComponent<LogoLetter>().letter != "_exclamation"
                && logoLetter.GetComponent<LogoLetter>().letter != "_plus"
                && logoLetter.GetComponent<LogoLetter>().letter != "_slash")
            {
                logoLetter.GetComponent<LogoLetter>().hintShowLetterEnable = true;
                var button = logoLetter.transform.GetChild(0).gameObject;
                button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(ResourceObject.selectedLetterButton);
            }
        }
    }

    // reset LogoLetter values once Show letter button expired or return new logo letter when user touch.
    public void ResetHintShowLetterEnable()
    {
        // Undoes ShowMessageButton's marking for flagged slots only. The flag is cleared and
        // overrideSprite is set to null, so the slot's Image falls back to its base sprite.
        foreach (GameObject logoLetter in logoLetterObjects)
        {
            if (logoLetter.GetComponent<LogoLetter>().hintShowLetterEnable)
            {
                logoLetter.GetComponent<LogoLetter>().hintShowLetterEnable = false;
                var button = logoLetter.transform.GetChild(0).gameObject;
                button.GetComponent<Image>().overrideSprite = null;
            }
        }
    }

    // Bomb some Suggestion Letters
    public void BombSuggestionLetter()
    {
        // Load original letter
        List<string> letterRiddle = new List<string>();
        // Works out which visible tiles the answer does not need and removes some of them. First
        // it collects the answer letter of every fillable slot.
        foreach (GameObject logoLetter in logoLetterObjects)
        {
            if (!string.IsNullOrEmpty(logoLetter.GetComponent<LogoLetter>().letter)
                && logoLetter.GetComponent<LogoLetter>().letter != "_space"
                && logoLetter.GetComponent<LogoLetter>().letter != "_enter"
                && logoLetter.GetComponent<LogoLetter>().letter != "_dash"
                && logoLetter.GetComponent<LogoLetter>().letter != "_and"
                && logoLetter.GetComponent<LogoLetter>().letter != "_quote"
                && logoLetter.GetComponent<LogoLetter>().letter != "_exclamation"
                && logoLetter.GetComponent<LogoLetter>().letter != "_plus"
                && logoLetter.GetComponent<LogoLetter>().letter != "_slash")
            {
                letterRiddle.Add(logoLetter.GetComponent<LogoLetter>().letter);
            }
        }
        // Load filled letter (correct and incorrect letter)
        List<string> letterUser = new List<string>();
        foreach (GameObject logoLetter in logoLetterObjects)
        {
            if (!string.IsNullOrEmpty(logoLetter.GetComponent<LogoLetter>().letter)
                && logoLetter.GetComponent<LogoLetter>().letter != "_space"
                && logoLetter.GetComponent<LogoLetter>().letter != "_enter"
                && logoLetter.GetComponent<LogoLetter>().letter != "_dash"
                && logoLetter.GetComponent<LogoLetter>().letter != "_and"
                && logoLetter.GetComponent<LogoLetter>().letter != "_quote"
                && logoLetter.GetComponent<LogoLetter>().letter != "_exclamation"
                && logoLetter.GetComponent<LogoLetter>().letter != "_plus"
                && logoLetter.GetComponent<LogoLetter>().letter != "_slash"
                && !string.IsNullOrEmpty(logoLetter.GetComponent<LogoLetter>().userLetter)
                )
            {
                letterUser.Add(logoLetter.GetComponent<LogoLetter>().userLetter);
            }
        }

        // Each placed letter removes one matching occurrence from the answer list, a multiset
        // difference that ignores which slot the letter sits in. For example, answer C, A, T with
        // C placed leaves A and T still needed.
        foreach (string letter in letterUser)
        {
            for (int i = 0; i < letterRiddle.Count; i++)
            {
                if (letter.Equals(letterRiddle[i]))
                {
                    letterRiddle.RemoveAt(i);
                    break;
                }
            }
        }

        // Load non-disappeared suggestion letter
        List<string> letterSuggestion = new List<string>();
        // Only tiles whose button is active count, so used and already bombed tiles are skipped.
        foreach (GameObject suggestionLetter in suggestionLetterObjects)
        {
            if (!string.IsNullOrEmpty(suggestionLetter.GetComponent<SuggestionLetter>().letter)
                && suggestionLetter.transform.GetChild(0).gameObject.activeSelf)
            {
                letterSuggestion.Add(suggestionLetter.GetComponent<SuggestionLetter>().letter);
            }
        }

        // Removing one tile per still-needed letter leaves only the spare tiles. In the example,
        // visible tiles A, T, X, Y, Z leave X, Y, Z. Duplicates are handled one at a time, so two
        // visible A tiles with one A needed leave one A as a candidate.
        foreach (string letter in letterRiddle)
        {
            for (int i = 0; i < letterSuggestion.Count; i++)
            {
                if (letter.Equals(letterSuggestion[i]))
                {
                    letterSuggestion.RemoveAt(i);
                    break;
                }
            }
        }

        // Shuffle suggestion letter to remove random few letters.
        letterSuggestion = GameData.instance.Shuffle(letterSuggestion);
        // Takes the smaller of hintBombRemoveLetter and the candidate count. After shuffling, a
        // setting of 2 with candidates X, Y, Z removes the first two.
        int bombLetterCount = letterSuggestion.Count >= Configure.instance.hintBombRemoveLetter ? Configure.instance.hintBombRemoveLetter : letterSuggestion.Count;
        List<string> randomSuggestion = letterSuggestion.GetRange(0, bombLetterCount);

        // Hints are charged only when at least one tile is removed; with no spare tiles the player
        // keeps the hints and sees a message instead.
        if (randomSuggestion.Count > 0)
        {
            SoundManager.instance.HintBombAudio();

            // For each chosen letter, the first visible tile with that letter is hidden and
            // tinted. Its saved entry gets a trailing 0, the format ShowClosedLogoUI reads back.
            // The break limits this to one tile per chosen letter.
            foreach (string realLetter in randomSuggestion)
            {
                foreach (GameObject suggestionLetter in suggestionLetterObjects)
                {
                    if (!string.IsNullOrEmpty(suggestionLetter.GetComponent<SuggestionLetter>().letter)
                    && suggestionLetter.transform.GetChild(0).gameObject.activeSelf
                    && realLetter.Equals(suggestionLetter.GetComponent<SuggestionLetter>().letter))
                    {
                        // Hide game object
                        suggestionLetter.transform.GetChild(0).gameObject.SetActive(false);
                        suggestionLetter.GetComponent<Image>().color = Configure.instance.lockedSuggestionLetterColor;

                        // Save status to bombed one
                        List<string> userSLetters = GameData.instance.GetListLogoSuggestionLetters();
                        userSLetters[suggestionLetter.GetComponent<SuggestionLetter>().order] = userSLetters[suggestionLetter.GetComponent<SuggestionLetter>().order] + "0";
                        // The whole list is written back joined with |, under the current logo ID.
                        GameData.instance.SetLogoSuggestionLetters(GameData.instance.GetCurrentLogoID(), string.Join("|", userSLetters.ToArray()));

                        break;
                    }
                }
            }

            // Update Number of Hint
            GameData.instance.SetHint(GameData.instance.GetHint() - Configure.instance.hintBombCost);
            TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>();
            // Update Hint number in top bar
            if (topBarIcon != null)
            {
                topBarIcon.UpdateHintNumber(GameData.instance.GetHint());
            }
        }
        else    // Show message you don't have any letter left.
        {
            ShowMessageBox(Language.instance.TextNoMatchingLetters);
        }
    }

    // Skip riddle and show open logo UI
    public void SkipRiddle()
    {
        // Counts as a correct solve, so status saving, the leaderboard, the interstitial and the
        // bonus interval all apply as in CorrectAnswer. No hints are deducted in this method.
        CorrectAnswer();
    }


    // Previous Logo Button touched
    public void PrevLogoButtonClick()
    {
        // The flag is never cleared here. A double tap cannot move two logos, and the reloaded
        // scene starts with a fresh component.
        if (buttonClicked) return;
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        // Only the index changes here; Start in the reloaded Logo scene loads and shows the new
        // logo.
        LevelLoader.instance.logo = LevelLoader.instance.logo - 1;
        SceneManager.LoadScene("Logo");
    }

    // Next Logo Button touched
    public void NextLogoButtonClick()
    {
        if (buttonClicked) return;
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        // Mirrors the previous button in the other direction; ShowOpenLogoUI hides this thumbnail
        // at the last logo.
        LevelLoader.instance.logo = LevelLoader.instance.logo + 1;
        SceneManager.LoadScene("Logo");
    }

    /// <summary>
    /// MULTIPLAYER MODE
    /// </summary>

    // Show Closed Logo UI in Multiplayer mode.
    public void MultiplayerShowClosedLogoUI()
    {
        // Builds the closed panel for a timed multiplayer round. No saved placements are restored:
        // slots start empty and tiles start available, and only slot and tile orders are assigned.
        // The scene controller's timer starts from Time.time with timePerLogo seconds left, and
        // playingGame is set.
        openLogoPanel.SetActive(false);
        closedLogoPanel.SetActive(true);


        MultiplayerSceneController sceneController = GameObject.FindGameObjectWithTag("Multiplayer Scene Controller").GetComponent<MultiplayerSceneController>();

        // Enable Hint buttons
        sceneController.EnableLogoButtonPanel();

        // Set time and playing state
        sceneController.logoStartTime = Time.time;
        sceneController.logoLeftTime = Configure.instance.timePerLogo;
        sceneController.playingGame = true;

        // Add logo letter to list.
        foreach (Transform rowLetters in logoLetters.transform)
        {
            GameObject rowObjects = rowLetters.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                logoLetterObjects.Add(letterObject.gameObject);
            }
        }

        // Add suggestion letter to list.
        foreach (Transform rowSuggestionLetter in suggestionLetters.transform)
        {
            GameObject rowObjects = rowSuggestionLetter.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                suggestionLetterObjects.Add(letterObject.gameObject);
            }
        }

        // Set logo image
        logoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

        // Set up logo letters
        int letterOrder = 0;
        for (int i = 0; i < LevelLoader.instance.logoTexts.Count; i++)
        {
            string letter = LevelLoader.instance.logoTexts[i];
            if (letter == string.Empty)
            {
                logoLetterObjects[i].SetActive(false);
            }
            else
            {
                GameObject button = logoLetterObjects[i].transform.GetChild(0).gameObject;
                // Assign letter for LogoLetter to avoid User changing letter.
                logoLetterObjects[i].GetComponent<LogoLetter>().letter = letter;
                if (letter == "_space")
                {
                    Color newColor = logoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    logoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.gameObject.SetActive(false);
                    // continue skips the rest of this pass, so _space slots get no order, the same
                    // as in the single-player build.
                    continue;
                }
                else if (GameData.instance.SpecialCharacter(letter))
                {
                    Color newColor = logoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    logoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letter);
                }
                else
                {
                    // Fillable slots get consecutive orders, matching the single-player numbering.
                    logoLetterObjects[i].GetComponent<LogoLetter>().order = letterOrder;
                    letterOrder++;
                }
            }
        }

        // Set up suggestion letters
        letterOrder = 0;
        for (int i = 0; i < LevelLoader.instance.enableTexts.Count; i++)
        {
            int enable = LevelLoader.instance.enableTexts[i];
            if (enable == 0)
            {
                suggestionLetterObjects[i].SetActive(false);
            }
            else
            {
                List<string> userSLetters = GameData.instance.GetListLogoSuggestionLetters();
                // Only the letter names are taken from the saved suggestion list; a trailing 0 is
                // stripped and nothing else about the tile changes.
                string userSLetter = userSLetters[letterOrder];
                if (userSLetter.Contains("0"))
                {
                    // Remove "0" character
                    userSLetter = userSLetter.Remove(userSLetter.Length - 1);
                }
                GameObject button = suggestionLetterObjects[i].transform.GetChild(0).gameObject;
                button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + userSLetter);
                suggestionLetterObjects[i].GetComponent<SuggestionLetter>().letter = userSLetter;


                suggestionLetterObjects[i].GetComponent<SuggestionLetter>().order = letterOrder;
                letterOrder++;
            }
        }
    }

    // Multiplayer Mode
    public void MultiplayerCorrectAnswer()
    {
        // Unlike CorrectAnswer, nothing is saved and no leaderboard, ad or bonus applies; the
        // answer view and round flow go through MultiplayerShowOpenLogoUI.
        SoundManager.instance.CorrectAnswerAudio();

        // Show open logo UI
        MultiplayerShowOpenLogoUI();
    }

    // Show Open Logo UI when user answered.
    public void MultiplayerShowOpenLogoUI()
    {
        // Shows the answer after a correct multiplayer guess, stops play and disables the hint
        // buttons, then starts the controller's PlayNextLogo(true). That coroutine is started on
        // this component, so it runs only while this object stays active.
        openLogoPanel.SetActive(true);
        closedLogoPanel.SetActive(false);

        MultiplayerSceneController sceneController = GameObject.FindGameObjectWithTag("Multiplayer Scene Controller").GetComponent<MultiplayerSceneController>();

        // Disable Hint buttons
        sceneController.DisableLogoButtonPanel();

        // Set play state 
        sceneController.playingGame = false;

        // Wait for opponent
        sceneController.playingMessageText.text = Language.instance.TextWaitingOpponent;

        // Add logo letter to list.
        foreach (Transform rowLetters in openLogoLetters.transform)
        {
            GameObject rowObjects = rowLetters.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                // Flattened in hierarchy order so index i matches logoTexts[i].
                openLogoLetterObjects.Add(letterObject.gameObject);
            }
        }

        // Set logo image 
        openLogoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

        // Set up logo letters
        for (int i = 0; i < LevelLoader.instance.logoTexts.Count; i++)
        {
            string letter = LevelLoader.instance.logoTexts[i];
            if (letter == string.Empty)
            {
                openLogoLetterObjects[i].SetActive(false);
            }
            else
            {

                GameObject button = openLogoLetterObjects[i].transform.GetChild(0).gameObject;
                // Assign letter for LogoLetter to avoid User changing letter.
                openLogoLetterObjects[i].GetComponent<LogoLetter>().letter = letter;
                if (letter == "_space")
                {
                    Color newColor = openLogoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    openLogoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.gameObject.SetActive(false);
                    continue;
                }
                else if (GameData.instance.SpecialCharacter(letter))
                {
                    Color newColor = openLogoLetterObjects[i].GetComponent<Image>().color;
                    newColor.a = 0.0f;
                    openLogoLetterObjects[i].GetComponent<Image>().color = newColor;
                    button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letter);
                }
                else
                {
                    // As in the single-player open view, the correct letter comes from the answer
                    // itself.
                    button.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letter);
                }
            }
        }

        // Set up logo info
        openLogoInfo.text = LevelLoader.instance.hintClue1 + " " + LevelLoader.instance.hintClue2;

        // Set scroll content size based on content
        StartCoroutine(SetScrollContentSize());

        // Set up point
        pointPlus.text = Language.instance.TextCorrectAnswer;

        // Check show green bar
        sceneController.UpdatePlayerPointUI(true);

        // Play next logo
        StartCoroutine(sceneController.PlayNextLogo(true));
    }

    // When user in multiplayer mode missed a logo, show the open Logo UI with Wrong Answer Text
    public void MultiplayerWrongAnswer()
    {
        // Shows only the logo image after a missed round. All answer slots are hidden and the info
        // is cleared so the answer text stays unrevealed, and no scroll resize runs.
        // UpdatePlayerPointUI and PlayNextLogo receive false for the miss.
        SoundManager.instance.WrongAnswerAudio();

        openLogoPanel.SetActive(true);
        closedLogoPanel.SetActive(false);

        MultiplayerSceneController sceneController = GameObject.FindGameObjectWithTag("Multiplayer Scene Controller").GetComponent<MultiplayerSceneController>();

        // Disable Hint buttons
        sceneController.DisableLogoButtonPanel();

        // Set play state 
        sceneController.playingGame = false;

        // Wait for opponent
        sceneController.playingMessageText.text = Language.instance.TextWaitingOpponent;

        // Add logo letter to list.
        foreach (Transform rowLetters in openLogoLetters.transform)
        {
            GameObject rowObjects = rowLetters.gameObject;
            foreach (Transform letterObject in rowObjects.transform)
            {
                openLogoLetterObjects.Add(letterObject.gameObject);
            }
        }

        // Set logo image 
        openLogoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

        // Hide logo letters
        foreach (GameObject letter in openLogoLetterObjects)
        {
            letter.SetActive(false);
        }

        // Don't show Logo info
        openLogoInfo.text = string.Empty;

        // Set up point
        pointPlus.text = Language.instance.TextWrongAnswer;

        // Check show green bar
        sceneController.UpdatePlayerPointUI(false);

        // Play next logo
        StartCoroutine(sceneController.PlayNextLogo(false));

    }
}
