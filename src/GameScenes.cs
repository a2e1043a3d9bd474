/*
 * Builds every scene and pop-up of the game from code. Register hands the host one builder per
 * scene name and one per ResourceObject prefab key. The scene names match the ones the controllers
 * pass to SceneManager.LoadScene. Each builder creates a tree of named, sometimes tagged objects
 * through Make, AddText, AddButton and LabelledButton, fills the components' inspector fields, and
 * attaches click listeners. A controller is always created before the buttons that bind to its
 * methods, so those listeners point at that existing instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The game's start: Unity builds the scenes and prefabs from its scene files, so here each scene
/// and each prefab in ResourceObject gets a builder that makes its objects, names and tags, sets
/// the inspector fields and wires each button to its handler.
/// </summary>
public class GameScenes
{
    /// <summary>
    /// Scene builders are registered under the exact strings that controllers load, such as
    /// "Levels" from the Play button and "Level" from the Logo scene. A name missing here could not
    /// be built by the host. The console host calls this before Host.Start("Splash").
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Splash", BuildSplash);
        Host.RegisterScene("Main", BuildMain);
        Host.RegisterScene("Levels", BuildLevels);
        Host.RegisterScene("Level", BuildLevel);
        Host.RegisterScene("Logo", BuildLogoScene);
        Host.RegisterScene("Shop", BuildShop);
        Host.RegisterScene("Options", BuildOptions);
        Host.RegisterScene("Multiplayer", BuildMultiplayer);

        // Prefab builders either return their root or return nothing, and the lambdas only adapt
        // the returning ones to the registered delegate. BuildMessageBox takes a name, so two
        // prefab keys share one builder and differ only in their root object's name.
        Host.RegisterPrefab(ResourceObject.levelObject, () => BuildLevelBlock());
        Host.RegisterPrefab(ResourceObject.levelLogoObject, BuildLevelLogo);
        Host.RegisterPrefab(ResourceObject.messageBoxObject, () => BuildMessageBox("Message Box"));
        Host.RegisterPrefab(ResourceObject.purchaseMessageBoxObject, () => BuildMessageBox("Purchase Message Box"));
        Host.RegisterPrefab(ResourceObject.buttonPopupObject, BuildButtonPopup);
        Host.RegisterPrefab(ResourceObject.infoPopupObject, BuildInfoPopup);
        Host.RegisterPrefab(ResourceObject.messageButtonObject, BuildMessageButton);
        Host.RegisterPrefab(ResourceObject.checkHintPopup, BuildCheckHintPopup);
    }

    // Scenes

    static void BuildSplash()
    {
        // Splash is the only builder that creates Configure, GameData, LevelLoader, Language,
        // SoundManager and AdsManager. Later scenes reach them only through their static instance
        // fields, so a run has to begin in Splash.
        Configure configure = new GameObject("Configure").AddComponent<Configure>();
        configure.hintShowClue1Cost = 1;
        configure.hintShowClue2Cost = 1;
        configure.hintBombCost = 2;
        configure.hintShowLetterCost = 1;
        configure.hintSkipRiddleCost = 3;
        configure.hintBombRemoveLetter = 3;
        configure.defaultHintNumber = 10;
        // The font and the audio clips below are empty objects that carry only a name.
        configure.loadingTextFont = new Font { name = "Loading Font" };
        configure.bonusHintEveryLogo = 3;
        configure.bonusHintNumberAdd = 1;
        configure.hintPack1Cost = 0.99f;
        configure.hintPack1Hint = 20;
        configure.hintPack2Cost = 1.99f;
        configure.hintPack2Hint = 50;
        configure.hintPack3Cost = 4.99f;
        configure.hintPack3Hint = 150;
        configure.hintPack4Cost = 9.99f;
        configure.hintPack4Hint = 400;
        configure.watchVideoHint = 3;
        // AddRange appends, so these two lists end up with two entries each, in matching
        // positions: 6 with 0, and 4 with 3.
        configure.logoQuizLevelLogo.AddRange(new int[] { 6, 4 });
        configure.logoQuizLevelRequireLogoCount.AddRange(new int[] { 0, 3 });
        configure.timePerLogo = 30f;
        configure.winHintBonus = 3;
        configure.winHintPerDifferentLogo = 1;
        configure.drawHintBonus = 1;
        configure.loseHintBonus = 0;
        configure.fakeMultiplayer = true;
        configure.fakeShowCountdown = true;
        configure.fakeOpponentMaxScore = 3;
        configure.faceWaitOpponentTime = 5;
        configure.enableGoogleBanner = true;
        configure.enableGoogleInterstitial = true;
        configure.showBannerOnMainScene = true;
        configure.showBannerOnShopScene = false;
        configure.showBannerOnOptionScene = true;
        configure.showBannerOnMultiplayerScene = false;
        configure.showBannerOnLevelsScene = true;
        configure.showBannerOnLevelScene = true;
        configure.showBannerOnLogoScene = false;
        configure.showInterstitialEveryLogo = 3;
        configure.googleStoreAppID = "market://details?id=com.example.picturequiz";
        configure.iOSStoreAppID = "000000000";
        configure.debugOn = false;

        // These objects have no fields to set here, so each is just a named object with its
        // component.
        new GameObject("GameData").AddComponent<GameData>();
        new GameObject("LevelLoader").AddComponent<LevelLoader>();
        new GameObject("Language").AddComponent<Language>();

        GameObject soundObject = new GameObject("SoundManager");
        SoundManager soundManager = soundObject.AddComponent<SoundManager>();
        // The effects source sits on the same object as the SoundManager that plays through it.
        soundManager.efxSource = soundObject.AddComponent<AudioSource>();
        soundManager.buttonClick = new AudioClip { name = "Button Click" };
        soundManager.wrongAnswer = new AudioClip { name = "Wrong Answer" };
        soundManager.correctAnswer = new AudioClip { name = "Correct Answer" };
        soundManager.hintBomb = new AudioClip { name = "Hint Bomb" };
        soundManager.finishGame = new AudioClip { name = "Finish Game" };

        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("InitialPlayerPrefs").AddComponent<InitialPlayerPrefs>();
        new GameObject("Splash Scene Controller").AddComponent<SplashSceneController>();

        GameObject canvas = Canvas();
        // The loading text starts with Language.textLoading. Its colour comes from
        // configure.loadingTextColor, which this builder does not set, so it keeps whatever value
        // Configure holds by default.
        AddText(canvas, "Loading Text", Language.textLoading).color = configure.loadingTextColor;
    }

    static void BuildMain()
    {
        GameObject canvas = Canvas();
        TopBar(canvas);
        // LabelledButton returns each button's label, not the button itself. The controller keeps
        // these labels and writes the translated words into them in its Start.
        MainSceneController controller = new GameObject("Main Scene Controller").AddComponent<MainSceneController>();
        controller.playText = LabelledButton(canvas, "Play", controller.PlayButtonClick);
        controller.multiplayerText = LabelledButton(canvas, "Multiplayer", controller.MultiplayerButtonClick);
        controller.shopText = LabelledButton(canvas, "Shop", controller.ShopButtonClick);
        controller.optionsText = LabelledButton(canvas, "Options", controller.OptionsButtonClick);
    }

    static void BuildLevels()
    {
        GameObject canvas = Canvas();
        TopBar(canvas);
        LevelsSceneController controller = new GameObject("Levels Scene Controller").AddComponent<LevelsSceneController>();
        // Only the title is stored on the controller; the Back button is reached only through its
        // listener.
        controller.levelsTitle = AddText(canvas, "Levels Title");
        AddButton(canvas, "Back", controller.BackButtonClick);

        // The Levels component sits on a 720 by 1000 content object. The placeholder block below
        // goes under this object.
        GameObject content = Make("Levels Content", canvas);
        content.transform.sizeDelta = new Vector2(720f, 1000f);
        content.AddComponent<Levels>();

        // Level 0 stands in the content as a placeholder, so blocks count levels from 1.
        GameObject placeholder = BuildLevelBlock();
        // Passing false keeps the block's local position and size instead of preserving its world
        // placement under the new parent.
        placeholder.transform.SetParent(content.transform, false);
    }

    static void BuildLevel()
    {
        GameObject canvas = Canvas();
        TopBar(canvas);
        LevelSceneController controller = new GameObject("Level Scene Controller").AddComponent<LevelSceneController>();
        controller.levelText = AddText(canvas, "Level Text");
        AddButton(canvas, "Back", controller.BackButtonClick);

        // Logos sits on a 720 by 1000 object. The grid inside it is shifted 20 down.
        GameObject logos = Make("Logos", canvas);
        logos.transform.sizeDelta = new Vector2(720f, 1000f);
        logos.AddComponent<Logos>();

        GameObject grid = Make("Logo Grid", logos);
        grid.transform.localPosition = new Vector3(0f, -20f, 0f);
        GridLayoutGroup gridGroup = grid.AddComponent<GridLayoutGroup>();
        // Three cells of 200 with 20 between them take 3*200 + 2*20 = 640 of the 720-wide Logos
        // object.
        gridGroup.cellSize = new Vector2(200f, 200f);
        gridGroup.spacing = new Vector2(20f, 20f);
        gridGroup.constraintCount = 3;
    }

    static void BuildLogoScene()
    {
        GameObject canvas = Canvas();
        TopBar(canvas);
        // The Back button and the Logo's Close button both call this controller's BackButtonClick.
        // Its buttonClicked flag therefore stops the second of two taps from loading Level twice.
        LogoSceneController controller = new GameObject("Logo Scene Controller").AddComponent<LogoSceneController>();
        AddButton(canvas, "Back", controller.BackButtonClick);
        Logo logo = BuildLogo(canvas);
        logo.closeButton.onClick.AddListener(controller.BackButtonClick);
    }

    /// <summary>
    /// The Logo with its closed panel (logo image, letter rows, suggestion rows, hint buttons),
    /// open panel and open-logo buttons, under the canvas that its popups go to.
    /// </summary>
    public static Logo BuildLogo(GameObject canvas)
    {
        // The "Logo" tag is how LogoLetter finds this component with FindGameObjectWithTag. Each
        // scene that builds a Logo builds exactly one.
        GameObject logoObject = Make("Logo", canvas, "Logo");
        Logo logo = logoObject.AddComponent<Logo>();

        logo.closedLogoPanel = Make("Closed Logo", logoObject);
        // Passing null to AddButton makes a button with an Image and no listener.
        logo.logoImage = AddButton(logo.closedLogoPanel, "Logo Image", null);
        logo.logoLetters = Make("Logo Letters", logo.closedLogoPanel);
        // For the "Letter" rows, LetterRows creates slots "Letter Slot 1" to "Letter Slot 12",
        // each holding a clickable "Letter N" button. The suggestion rows get the same layout with
        // SuggestionLetter slots.
        LetterRows(logo.logoLetters, "Letter", true);
        logo.suggestionLetters = Make("Suggestion Letters", logo.closedLogoPanel);
        LetterRows(logo.suggestionLetters, "Suggestion", false);

        GameObject hintButtons = Make("Hint Buttons", logo.closedLogoPanel);
        // The two clue buttons share HintShowClueClick and pass 1 or 2 through their lambdas. The
        // other three bind directly to their own Logo methods.
        logo.hintShowClue1Button = HintButton(hintButtons, "Clue 1", () => logo.HintShowClueClick(1));
        logo.hintShowClue2Button = HintButton(hintButtons, "Clue 2", () => logo.HintShowClueClick(2));
        logo.hintBombButton = HintButton(hintButtons, "Bomb", logo.HintBombClick);
        logo.hintShowLetterButton = HintButton(hintButtons, "Show Letter", logo.HintShowLetter);
        logo.hintSkipRiddleButton = HintButton(hintButtons, "Skip", logo.HintSkipRiddle);

        logo.openLogoPanel = Make("Open Logo", logoObject);
        logo.openLogoImage = AddButton(logo.openLogoPanel, "Open Logo Image", null);
        logo.openLogoLetters = Make("Open Logo Letters", logo.openLogoPanel);
        // Open letters get LogoLetter slots but no buttons, so tapping them does nothing.
        LetterRows(logo.openLogoLetters, "Open Letter", true);
        logo.scrollContent = Make("Scroll Content", logo.openLogoPanel);
        logo.openLogoInfo = AddText(logo.scrollContent, "Open Logo Info");
        // The info text is sized 600 by 120 inside the scroll content.
        logo.openLogoInfo.transform.sizeDelta = new Vector2(600f, 120f);
        logo.pointPlus = AddText(logo.openLogoPanel, "Point Plus");
        logo.bonusHint = Make("Bonus Hint", logo.openLogoPanel);
        logo.bonusHintText = AddText(logo.bonusHint, "Bonus Hint Text");

        logo.openLogoButtons = Make("Open Logo Buttons", logoObject);
        logo.prevLogoButton = AddButton(logo.openLogoButtons, "Prev", logo.PrevLogoButtonClick);
        // AddButton put an Image on the same object as the Button, and this takes that Image. The
        // Next image below is taken the same way.
        logo.prevLogoImage = logo.prevLogoButton.GetComponent<Image>();
        logo.nextLogoButton = AddButton(logo.openLogoButtons, "Next", logo.NextLogoButtonClick);
        logo.nextLogoImage = logo.nextLogoButton.GetComponent<Image>();
        // Close gets no listener here. The Logo scene builder attaches BackButtonClick to it
        // afterwards.
        logo.closeButton = AddButton(logo.openLogoButtons, "Close", null);
        logo.closeButtonText = AddText(logo.closeButton.gameObject, "Close Text");
        return logo;
    }

    // Two rows of six slots; each slot holds its letter button as child 0.
    static void LetterRows(GameObject parent, string name, bool logoLetter)
    {
        // Worked names: "Letter" becomes "Letter Slot ", "Open Letter" becomes "Open Letter Slot
        // ", and "Suggestion" is special-cased to "Suggestion Slot ".
        string slotName = name == "Suggestion" ? "Suggestion Slot " : name.Replace("Letter", "Letter Slot ");
        // Number is not reset per row, so slots run 1 to 6 in row 1 and 7 to 12 in row 2.
        int number = 1;
        for (int row = 1; row <= 2; row++)
        {
            GameObject rowObject = Make(name + " Row " + row, parent);
            for (int i = 0; i < 6; i++, number++)
            {
                GameObject slot = Make(slotName + number, rowObject);
                slot.AddComponent<Image>();
                // LogoLetter.Fill and GiveBack set an overrideSprite on child 0's Image. Both
                // branches give child 0 an Image, since AddButton adds one.
                if (logoLetter)
                {
                    LogoLetter letter = slot.AddComponent<LogoLetter>();
                    if (name == "Letter")
                    {
                        // Only the answer slots named "Letter" get a button wired to
                        // LetterButtonClick.
                        AddButton(slot, name + " " + number, letter.LetterButtonClick);
                    }
                    else
                    {
                        Make(name + " " + number, slot).AddComponent<Image>();
                    }
                }
                else
                {
                    // A suggestion's child 0 is its button. LogoLetter deactivates that child when
                    // the letter is taken, and looks for it being active when searching for a free
                    // one.
                    SuggestionLetter suggestion = slot.AddComponent<SuggestionLetter>();
                    AddButton(slot, name + " " + number, suggestion.SuggestionLetterClick);
                }
            }
        }
    }

    static Button HintButton(GameObject parent, string name, UnityAction onClick)
    {
        Button button = AddButton(parent, name, onClick);
        // For example, "Bomb" gets sprite "Textures/Bomb", and its SpriteSwapper holds
        // "Textures/Bomb used".
        button.GetComponent<Image>().sprite = new Sprite { name = "Textures/" + name };
        button.gameObject.AddComponent<SpriteSwapper>().otherSprite = new Sprite { name = "Textures/" + name + " used" };
        return button;
    }

    static void BuildShop()
    {
        GameObject canvas = Canvas();
        TopBar(canvas);
        // The controller and IAPManager are root objects with tags of their own names. They sit
        // outside the canvas.
        GameObject controllerObject = Make("Shop Scene Controller", null, "Shop Scene Controller");
        ShopSceneController controller = controllerObject.AddComponent<ShopSceneController>();
        IAPManager iapManager = Make("IAPManager", null, "IAPManager").AddComponent<IAPManager>();

        controller.titleText = AddText(canvas, "Title");
        controller.hintsPackText = AddText(canvas, "Hints Pack Text");
        // The out argument writes each pack's cost label straight into the controller's field. The
        // return value fills the matching name label.
        controller.hintPack1Text = HintPackButton(canvas, controller, 1, out controller.hintPack1Cost);
        controller.hintPack2Text = HintPackButton(canvas, controller, 2, out controller.hintPack2Cost);
        controller.hintPack3Text = HintPackButton(canvas, controller, 3, out controller.hintPack3Cost);
        controller.hintPack4Text = HintPackButton(canvas, controller, 4, out controller.hintPack4Cost);
        controller.freeHintsText = AddText(canvas, "Free Hints Text");
        controller.watchVideoText = LabelledButton(canvas, "Watch Video", controller.WatchVideoButtonClick);
        // Restore Purchases calls the IAPManager built above, not the shop controller.
        AddButton(canvas, "Restore Purchases", iapManager.RestorePurchases);
        AddButton(canvas, "Back", controller.BackButtonClick);
    }

    static Text HintPackButton(GameObject canvas, ShopSceneController controller, int pack, out Text cost)
    {
        // Each call has its own pack parameter, so each lambda passes its own number, 1 to 4.
        Text text = LabelledButton(canvas, "Hint Pack " + pack, () => controller.HintPackButtonClick(pack));
        // text.transform.parent is the pack button, because LabelledButton put the label under it.
        // The cost label therefore becomes a sibling of the name label.
        cost = AddText(text.transform.parent.gameObject, "Hint Pack " + pack + " Cost");
        return text;
    }

    static void BuildOptions()
    {
        GameObject canvas = Canvas();
        // Options is the one menu scene built without a top bar.
        OptionsSceneController controller = new GameObject("Options Scene Controller").AddComponent<OptionsSceneController>();
        controller.titleText = AddText(canvas, "Title");
        controller.soundText = LabelledButton(canvas, "Sound", controller.SoundButtonClick);
        controller.vibrateText = LabelledButton(canvas, "Vibrate", controller.VibrateButtonClick);
        AddButton(canvas, "Leaderboard", controller.LeaderboardButtonClick);
        AddButton(canvas, "Rate", controller.RateButtonClick);
        AddButton(canvas, "Back", controller.BackButtonClick);
    }

    // The menu, invitation, waiting, match and result panels over the Logo, whose hint buttons the
    // controller switches. The controller is built before the Logo, so it starts first.
    static void BuildMultiplayer()
    {
        GameObject canvas = Canvas();
        MultiplayerSceneController controller = Make("Multiplayer Scene Controller", null, "Multiplayer Scene Controller").AddComponent<MultiplayerSceneController>();
        // TopBar returns its TopBarIcon, and the controller keeps it.
        controller.topBarIcon = TopBar(canvas);
        AddButton(canvas, "Back", controller.BackButtonClick);

        controller.menuPanel = Make("Menu", canvas);
        controller.signInText = LabelledButton(controller.menuPanel, "Sign In", controller.SignInButtonClick);
        // The signed-in buttons are children of the menu panel, so deactivating the menu also
        // hides them.
        controller.signedInPanel = Make("Signed In", controller.menuPanel);
        controller.quickMatchText = LabelledButton(controller.signedInPanel, "Quick Match", controller.QuickMatchButtonClick);
        controller.sendInvitationText = LabelledButton(controller.signedInPanel, "Invite Friends", controller.SendInvitationButtonClick);
        controller.inboxText = LabelledButton(controller.signedInPanel, "Invitations", controller.InboxButtonClick);
        controller.signOutText = LabelledButton(controller.signedInPanel, "Sign Out", controller.SignOutButtonClick);

        controller.invitationPanel = Make("Invitation Panel", canvas);
        controller.invitationText = AddText(controller.invitationPanel, "Invitation Text");
        controller.acceptText = LabelledButton(controller.invitationPanel, "Accept", controller.AcceptButtonClick);
        controller.declineText = LabelledButton(controller.invitationPanel, "Decline", controller.DeclineButtonClick);

        controller.messagePanel = Make("Waiting Panel", canvas);
        controller.messageText = AddText(controller.messagePanel, "Waiting Text");

        controller.matchPanel = Make("Match", canvas);
        controller.playerText = AddText(controller.matchPanel, "Player");
        controller.playerScoreText = AddText(controller.matchPanel, "Player Score");
        controller.opponentText = AddText(controller.matchPanel, "Opponent");
        controller.opponentScoreText = AddText(controller.matchPanel, "Opponent Score");
        controller.logoCountText = AddText(controller.matchPanel, "Logo Count");
        controller.playingMessageText = AddText(controller.matchPanel, "Playing Message");

        controller.resultPanel = Make("Result", canvas);
        controller.resultText = AddText(controller.resultPanel, "Result Text");
        controller.hintBonusText = AddText(controller.resultPanel, "Hint Bonus Text");

        controller.logo = BuildLogo(canvas);
        // The bomb button's parent is the "Hint Buttons" object. The controller therefore gets the
        // panel holding all five hint buttons.
        controller.logoButtonPanel = controller.logo.hintBombButton.transform.parent.gameObject;
    }

    // Prefabs

    static GameObject BuildLevelBlock()
    {
        // The block is a root object, with no parent. BuildLevels reparents one copy itself; other
        // blocks are placed by whatever instantiates this prefab.
        GameObject block = Make("Level Block", null);
        LevelBlock levelBlock = block.AddComponent<LevelBlock>();

        // The open panel is 680 by 300 and the closed one is 680 by 200.
        levelBlock.openPanel = Make("Open Panel", block);
        levelBlock.openPanel.transform.sizeDelta = new Vector2(680f, 300f);
        levelBlock.openLevelText = AddText(levelBlock.openPanel, "Open Level Text");
        levelBlock.pointsText = AddText(levelBlock.openPanel, "Points Text");
        levelBlock.pointNumber = AddText(levelBlock.openPanel, "Point Number");
        levelBlock.logosText = AddText(levelBlock.openPanel, "Logos Text");
        levelBlock.logoNumber = AddText(levelBlock.openPanel, "Logo Number");
        // The slider is a bare Slider component on an empty child, with no fill or handle objects.
        levelBlock.slider = Make("Slider", levelBlock.openPanel).AddComponent<Slider>();
        levelBlock.sliderPercent = AddText(levelBlock.openPanel, "Slider Percent");
        levelBlock.startButtonText = LabelledButton(levelBlock.openPanel, "Start", levelBlock.PlayButtonClick);

        levelBlock.closedPanel = Make("Closed Panel", block);
        levelBlock.closedPanel.transform.sizeDelta = new Vector2(680f, 200f);
        levelBlock.closedLevelText = AddText(levelBlock.closedPanel, "Closed Level Text");
        levelBlock.closedLevelLockedText = AddText(levelBlock.closedPanel, "Closed Level Locked Text");
        return block;
    }

    static void BuildLevelLogo()
    {
        GameObject block = Make("Level Logo", null);
        LevelLogo levelLogo = block.AddComponent<LevelLogo>();
        // Only the picture is a button; the check mark and stars are plain images.
        levelLogo.logoObject = AddButton(block, "Pic", levelLogo.OnLevelLogoClick).gameObject;
        levelLogo.checkObject = Make("Check", block);
        // The check sprite is an empty Sprite that carries only a resource-style name.
        levelLogo.checkObject.AddComponent<Image>().sprite = new Sprite { name = "Textures/Check" };
        levelLogo.starObject = Make("Stars", block);
        levelLogo.starObject.AddComponent<RawImage>();
    }

    static GameObject BuildMessageBox(string name)
    {
        GameObject box = Make(name, null);
        // The message text is the only field set; showTime keeps MessageBox's default.
        box.AddComponent<MessageBox>().messageText = AddText(box, "Message Text");
        return box;
    }

    static void BuildButtonPopup()
    {
        // Each pop-up root is tagged with its own name, gets a PopupHelper, and then gets its own
        // component.
        GameObject popup = Make("Button Popup", null, "Button Popup");
        popup.AddComponent<PopupHelper>();
        ButtonPopup buttonPopup = popup.AddComponent<ButtonPopup>();
        buttonPopup.description = AddText(popup, "Description");
        buttonPopup.hintCost = AddText(popup, "Hint Cost");
        // The labels stay empty here; ButtonPopup stores them to fill in later.
        buttonPopup.cancelButtonText = LabelledButton(popup, "Cancel", buttonPopup.CancelButtonClick);
        buttonPopup.okButtonText = LabelledButton(popup, "OK", buttonPopup.OKButtonClick);
    }

    static void BuildInfoPopup()
    {
        GameObject popup = Make("Info Popup", null, "Info Popup");
        popup.AddComponent<PopupHelper>();
        InfoPopup infoPopup = popup.AddComponent<InfoPopup>();
        infoPopup.info = AddText(popup, "Info");
        infoPopup.closeButtonText = LabelledButton(popup, "Close", infoPopup.CloseButtonClick);
    }

    static void BuildMessageButton()
    {
        GameObject messageObject = Make("Message Button", null, "Message Button");
        MessageButton messageButton = messageObject.AddComponent<MessageButton>();
        messageButton.messageText = AddText(messageObject, "Message Text");
        messageButton.cancelButtonText = LabelledButton(messageObject, "Cancel", messageButton.CancelButtonClick);
    }

    static void BuildCheckHintPopup()
    {
        GameObject popup = Make("Check Hint Popup", null, "Check Hint Popup");
        popup.AddComponent<PopupHelper>();
        CheckHintPopup checkHintPopup = popup.AddComponent<CheckHintPopup>();
        checkHintPopup.description = AddText(popup, "Description");
        checkHintPopup.cancelButtonText = LabelledButton(popup, "Cancel", checkHintPopup.CancelButtonClick);
        checkHintPopup.okButtonText = LabelledButton(popup, "OK", checkHintPopup.OKButtonClick);
    }

    // Parts

    public static GameObject Canvas()
    {
        // This is only an object named "Canvas" with no components; it serves as a parent for the
        // scene's objects.
        return Make("Canvas", null);
    }

    // The top bar: hints or solved logos, tapped to switch.
    public static TopBarIcon TopBar(GameObject canvas)
    {
        // LogoLetter finds this component through the "Top Bar Icon" tag, so each scene holding a
        // Logo builds one.
        GameObject topBar = Make("Top Bar Icon", canvas, "Top Bar Icon");
        TopBarIcon topBarIcon = topBar.AddComponent<TopBarIcon>();
        // Each icon's number and caption are children of its button.
        topBarIcon.iconHintButton = AddButton(topBar, "Hint Icon", topBarIcon.OnIconHintButtonClick).gameObject;
        topBarIcon.hintText = AddText(topBarIcon.iconHintButton, "Hint Text");
        topBarIcon.hintNumber = AddText(topBarIcon.iconHintButton, "Hint Number");
        topBarIcon.iconLogoButton = AddButton(topBar, "Logo Icon", topBarIcon.OnIconLogoButtonClick).gameObject;
        topBarIcon.logoText = AddText(topBarIcon.iconLogoButton, "Logo Text");
        topBarIcon.logoNumber = AddText(topBarIcon.iconLogoButton, "Logo Number");
        return topBarIcon;
    }

    /// <summary>
    /// A null tag leaves the object's default tag. A null parent leaves it at the root. Otherwise
    /// it is reparented with its local values kept.
    /// </summary>
    public static GameObject Make(string name, GameObject parent, string tag = null)
    {
        GameObject gameObject = new GameObject(name);
        if (tag != null)
        {
            gameObject.tag = tag;
        }
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform, false);
        }
        return gameObject;
    }

    public static Text AddText(GameObject parent, string name, string text = "")
    {
        // The name goes on the new child object; the text argument becomes its contents, empty by
        // default.
        Text textComponent = Make(name, parent).AddComponent<Text>();
        textComponent.text = text;
        return textComponent;
    }

    public static Button AddButton(GameObject parent, string name, UnityAction onClick)
    {
        GameObject buttonObject = Make(name, parent);
        // The Image is added before the Button and lives on the same object, so callers can fetch
        // it with GetComponent<Image>.
        buttonObject.AddComponent<Image>();
        Button button = buttonObject.AddComponent<Button>();
        if (onClick != null)
        {
            // A null action leaves the button without a listener.
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    // A button whose label the scene's script sets; returns the label.
    public static Text LabelledButton(GameObject parent, string name, UnityAction onClick)
    {
        // The label is a child of the button, named after it with " Text" appended. HintPackButton
        // relies on that parent link.
        return AddText(AddButton(parent, name, onClick).gameObject, name + " Text");
    }
}
