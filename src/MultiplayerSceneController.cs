/*
 * Runs a match as a chain of scene loads: StartMatch resets the static score fields and reloads
 * this scene, and each Start that finds matchPlaying set skips the menu and runs PlayLogo.
 * PlayNextLogo then trades answers with the opponent, waits nextLogoDelay, and either reloads the
 * scene for the next logo or calls FinishMatch. Before a match, the menu buttons go through
 * StartWaiting to ask MultiplayerListener for a room, and Update polls the listener's State every
 * frame to start the match or leave it. LeaveMatch, FinishMatch and BackButtonClick clean up the
 * listener and clear matchPlaying, so the next Start shows the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// The Multiplayer scene: the Play Games menu, the invitation and waiting panels, and a match of
/// Configure.multiplayerLogoPerGame logos against a real room or a fake opponent. Each logo is
/// played on a freshly loaded scene, so the match's state is kept in static fields.
/// </summary>
public class MultiplayerSceneController : MonoBehaviour
{
    [Header("Menu")]
    public GameObject menuPanel;
    public Text signInText;
    public GameObject signedInPanel;
    public Text quickMatchText;
    public Text sendInvitationText;
    public Text inboxText;
    public Text signOutText;

    [Header("Invitation")]
    public GameObject invitationPanel;
    public Text invitationText;
    public Text acceptText;
    public Text declineText;

    [Header("Waiting")]
    public GameObject messagePanel;
    public Text messageText;

    [Header("Match")]
    public GameObject matchPanel;
    public Text playerText;
    public Text playerScoreText;
    public Text opponentText;
    public Text opponentScoreText;
    public Text logoCountText;
    public Text playingMessageText;
    public GameObject resultPanel;
    public Text resultText;
    public Text hintBonusText;

    [Header("Other Components")]
    public Logo logo;
    public GameObject logoButtonPanel;
    public TopBarIcon topBarIcon;

    /// <summary>
    /// Update reads logoStartTime and playingGame to run the per-logo clock and writes
    /// logoLeftTime. This class only ever sets playingGame to false and never starts the clock
    /// itself.
    /// </summary>
    public float logoStartTime;
    public float logoLeftTime;
    public bool playingGame;

    // Seconds that "Ready!" stays before the clock shows, and the pause after each logo.
    public float readyTime = 1f;
    public float nextLogoDelay = 2f;

    // Not in Language, which has no texts for a room that failed.
    public static string textSetupFailed = "Could not find an opponent.";
    public static string textAborted = "The opponent left the match.";

    // The match, kept across the scene loads of its logos.
    private static bool matchPlaying;
    /// <summary>
    /// In a fake match the opponent's answers are random, and the abort check, broadcasts and
    /// answer exchange with the listener are skipped.
    /// </summary>
    private static bool fakeMatch;
    /// <summary>
    /// Zero-based index of the logo being played; it is shown as logoCount + 1 out of
    /// Configure.multiplayerLogoPerGame.
    /// </summary>
    private static int logoCount;
    private static int playerScore;
    private static int opponentScore;
    /// <summary>
    /// Holds keys of the form level_logo, e.g. "3_7", which PickLogo checks to avoid repeats; the
    /// list is cleared only in StartMatch.
    /// </summary>
    private static List<string> playedLogos = new List<string>();

    // A room is being set up for this scene's menu.
    private bool waiting;
    /// <summary>
    /// Id of the last unanswered invitation. It becomes null once the invitation is accepted or
    /// declined, and AcceptButtonClick then does nothing.
    /// </summary>
    private string invitationId;
    /// <summary>
    /// Makes BackButtonClick run only once even if Escape and the button both fire; as an instance
    /// field it resets with each scene load.
    /// </summary>
    private bool buttonClicked;

    void Start()
    {
        // Coming from another scene, no match is going on and a room left from before is left.
        if (!LevelLoader.instance.multiplayerMode)
        {
            // Because the flag is set here, the match's own reloads find it true and keep the
            // static match state.
            LevelLoader.instance.multiplayerMode = true;
            matchPlaying = false;
            if (MultiplayerListener.Instance != null)
            {
                MultiplayerListener.Instance.CleanUp();
            }
        }

        // Banners are shown or hidden only when they are enabled and allowed; otherwise no banner
        // call is made.
        if (Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && Configure.instance.showBannerOnMultiplayerScene)
        {
            AdsManager.instance.GoogleShowBanner();
        }
        else if (Configure.instance.enableGoogleBanner && Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnMultiplayerScene)
        {
            AdsManager.instance.GoogleHideBanner();
        }

        signInText.text = Language.instance.TextSignInWithGoogle;
        quickMatchText.text = Language.instance.TextQuickMatch;
        sendInvitationText.text = Language.instance.TextSendInvitation;
        inboxText.text = Language.instance.TextInbox;
        signOutText.text = Language.instance.TextSignOut;
        acceptText.text = Language.instance.TextAccept;
        declineText.text = Language.instance.TextDecline;
        playerText.text = Language.instance.TextYou;
        opponentText.text = Language.instance.TextOpponent;

        // Registered on every load; BackButtonClick replaces it with null before going to Main.
        PlayGamesPlatform.Instance.RegisterInvitationDelegate(OnInvitationReceived);

        // Every panel starts hidden, and the matchPlaying branch below decides whether the match
        // panel or the menu appears.
        invitationPanel.SetActive(false);
        messagePanel.SetActive(false);
        resultPanel.SetActive(false);
        logo.openLogoButtons.SetActive(false);
        logo.openLogoPanel.SetActive(false);
        logo.closedLogoPanel.SetActive(false);

        // matchPlaying is static, so here it is true only on a reload made by StartMatch or
        // PlayNextLogo.
        if (matchPlaying)
        {
            menuPanel.SetActive(false);
            UpdateScoreUI();
            StartCoroutine(PlayLogo());
        }
        else
        {
            matchPanel.SetActive(false);
            logo.gameObject.SetActive(false);
            ShowMenu();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackButtonClick();
            // Returning skips the rest of the frame, since BackButtonClick has already asked for
            // the Main scene.
            return;
        }

        MultiplayerListener listener = MultiplayerListener.Instance;
        if (waiting)
        {
            UpdateWaiting(listener);
        }
        else if (matchPlaying && !fakeMatch && (listener == null || listener.State == MultiplayerListener.GameState.Aborted || listener.State == MultiplayerListener.GameState.SetupFailed))
        {
            // Checked only for a real match outside the waiting phase: a missing listener, or one
            // in Aborted or SetupFailed, ends the match with textAborted.
            LeaveMatch(textAborted);
        }

        // The clock of the logo being played; at zero the logo counts as wrong.
        if (playingGame)
        {
            // For example, with timePerLogo 10 and 3.2 s elapsed, logoLeftTime is 6.8 and the text
            // shows 7, rounded up. The number appears only after readyTime, so the ready text
            // stays visible first.
            logoLeftTime = Configure.instance.timePerLogo - (Time.time - logoStartTime);
            if (logoLeftTime <= 0f)
            {
                // Clamped to zero, and playingGame is cleared before the Logo is called, so the
                // wrong answer is reported once.
                logoLeftTime = 0f;
                playingGame = false;
                logo.MultiplayerWrongAnswer();
            }
            else if (Time.time - logoStartTime >= readyTime)
            {
                playingMessageText.text = Mathf.CeilToInt(logoLeftTime).ToString();
            }
        }
    }

    // A room connects, fails, or with fake multiplayer on is given up for a fake opponent.
    void UpdateWaiting(MultiplayerListener listener)
    {
        if (listener == null || listener.State == MultiplayerListener.GameState.SetupFailed || listener.State == MultiplayerListener.GameState.Aborted)
        {
            LeaveMatch(textSetupFailed);
        }
        else if (listener.State == MultiplayerListener.GameState.Playing)
        {
            StartMatch(false);
        }
        else if (Configure.instance.fakeMultiplayer)
        {
            // Counted from the listener's RoomSetupStartTime. For example, 15 seconds of wait with
            // 9.4 elapsed leaves 5.6, shown as 6.
            float leftTime = Configure.instance.faceWaitOpponentTime - (Time.time - listener.RoomSetupStartTime);
            if (leftTime <= 0f)
            {
                // The half-set-up room is cleaned up first, because a fake match makes no listener
                // calls.
                listener.CleanUp();
                StartMatch(true);
            }
            else if (Configure.instance.fakeShowCountdown)
            {
                messageText.text = Language.instance.TextWaitingOpponent + "\n" + Mathf.CeilToInt(leftTime);
            }
        }
    }

    // Menu

    void ShowMenu()
    {
        bool signedIn = PlayGamesPlatform.Instance.IsAuthenticated();
        menuPanel.SetActive(true);
        // The sign-in button's parent object is toggled, so everything under it hides once the
        // player is signed in.
        signInText.transform.parent.gameObject.SetActive(!signedIn);
        signedInPanel.SetActive(signedIn);
    }

    public void SignInButtonClick()
    {
        SoundManager.instance.ButtonClickAudio();
        PlayGamesPlatform.Instance.Authenticate((bool success) =>
        {
            if (!success)
            {
                Debug.Log("Sign in failed!");
            }
            // The menu is refreshed whether or not sign-in worked, so the shown panel matches
            // IsAuthenticated.
            ShowMenu();
        });
    }

    public void SignOutButtonClick()
    {
        SoundManager.instance.ButtonClickAudio();
        PlayGamesPlatform.Instance.SignOut();
        ShowMenu();
    }

    public void QuickMatchButtonClick()
    {
        // Each of the three room buttons calls StartWaiting first, so a second tap while a room is
        // being set up does nothing.
        if (StartWaiting())
        {
            MultiplayerListener.CreateQuickGame();
        }
    }

    public void SendInvitationButtonClick()
    {
        if (StartWaiting())
        {
            MultiplayerListener.CreateWithInvitationScreen();
        }
    }

    public void InboxButtonClick()
    {
        if (StartWaiting())
        {
            MultiplayerListener.AcceptFromInbox();
        }
    }

    // Shows the waiting panel before the room is asked for, since the listener reports progress
    // at once. False when a room is already being set up.
    bool StartWaiting()
    {
        if (waiting)
        {
            return false;
        }
        // The click sound plays only when waiting starts, so a rejected tap is silent.
        SoundManager.instance.ButtonClickAudio();
        waiting = true;
        // Any open invitation panel is hidden, since OnInvitationReceived ignores invitations
        // while waiting.
        invitationPanel.SetActive(false);
        EnableMessagePanel();
        return true;
    }

    public void BackButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        // The listener is cleaned up and the static flags are cleared before Main loads, so no
        // coroutine or later Start sees a live match.
        if (MultiplayerListener.Instance != null)
        {
            MultiplayerListener.Instance.CleanUp();
        }
        matchPlaying = false;
        playingGame = false;
        waiting = false;
        // Clearing multiplayerMode makes the next Start of this scene treat the visit as new and
        // clean up any room left over.
        LevelLoader.instance.multiplayerMode = false;
        // Unregistering keeps invitations from reaching this controller once its scene is gone.
        PlayGamesPlatform.Instance.RegisterInvitationDelegate(null);
        SceneManager.LoadScene("Main");
    }

    // Invitations

    void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept)
    {
        // Invitations are dropped while a room is being set up or a match is running.
        if (waiting || matchPlaying)
        {
            return;
        }

        // The id is stored before auto-accept, because AcceptButtonClick reads invitationId.
        invitationId = invitation.InvitationId;
        if (shouldAutoAccept)
        {
            AcceptButtonClick();
            return;
        }

        // Falls back to TextSomeone when the inviter or its display name is missing.
        string inviter = Language.instance.TextSomeone;
        if (invitation.Inviter != null && !string.IsNullOrEmpty(invitation.Inviter.DisplayName))
        {
            inviter = invitation.Inviter.DisplayName;
        }
        invitationText.text = inviter + " " + Language.instance.TextInvitationPanel;
        invitationPanel.SetActive(true);
    }

    public void AcceptButtonClick()
    {
        // Also reached by auto-accept. The id is cleared only after waiting starts, so a refused
        // StartWaiting keeps the invitation.
        if (invitationId != null && StartWaiting())
        {
            MultiplayerListener.AcceptInvitation(invitationId);
            invitationId = null;
        }
    }

    public void DeclineButtonClick()
    {
        SoundManager.instance.ButtonClickAudio();
        if (invitationId != null)
        {
            // Declined with Play Games, then forgotten; the panel hides even when there is no id.
            PlayGamesPlatform.Instance.RealTime.DeclineInvitation(invitationId);
            invitationId = null;
        }
        invitationPanel.SetActive(false);
    }

    // Waiting panel

    public void EnableMessagePanel()
    {
        // Called from StartWaiting. It hides the menu and any earlier result so that only the
        // waiting text shows.
        menuPanel.SetActive(false);
        resultPanel.SetActive(false);
        messagePanel.SetActive(true);
        messageText.text = Language.instance.TextWaitingOpponent;
    }

    public void DisableMessagePanel()
    {
        messagePanel.SetActive(false);
    }

    // Hint buttons

    public void EnableLogoButtonPanel()
    {
        logoButtonPanel.SetActive(true);
    }

    public void DisableLogoButtonPanel()
    {
        logoButtonPanel.SetActive(false);
    }

    // Match

    void StartMatch(bool fake)
    {
        // Every static match field is reset before the reload, since Start and PlayLogo read them;
        // for example, logoCount 0 shows 1/N.
        waiting = false;
        fakeMatch = fake;
        matchPlaying = true;
        logoCount = 0;
        playerScore = 0;
        opponentScore = 0;
        playedLogos.Clear();
        DisableMessagePanel();
        // Loading the scene ends this object, and the match continues in the new scene's Start,
        // where matchPlaying is true.
        SceneManager.LoadScene("Multiplayer");
    }

    // Ends the waiting or the match and goes back to the menu with a message.
    void LeaveMatch(string message)
    {
        if (MultiplayerListener.Instance != null)
        {
            MultiplayerListener.Instance.CleanUp();
        }
        waiting = false;
        matchPlaying = false;
        playingGame = false;
        DisableMessagePanel();
        // The match panel and the logo are both hidden, because Update can call this in the middle
        // of a match.
        matchPanel.SetActive(false);
        logo.gameObject.SetActive(false);
        ShowMenu();

        GameObject messageBox = Instantiate(Resources.Load(ResourceObject.messageBoxObject)) as GameObject;
        // Parented beside the menu panel with worldPositionStays false, so the box keeps its
        // prefab's local layout.
        messageBox.transform.SetParent(menuPanel.transform.parent, false);
        messageBox.GetComponent<MessageBox>().Open(message, 0f);
    }

    // The first player (or the fake match) picks the logo and sends it; the other waits for it.
    IEnumerator PlayLogo()
    {
        MultiplayerListener listener = MultiplayerListener.Instance;
        LevelLoader levelLoader = LevelLoader.instance;
        matchPanel.SetActive(true);
        // For example, logoCount 2 with 5 logos per game shows 3/5.
        logoCountText.text = (logoCount + 1) + "/" + Configure.multiplayerLogoPerGame;
        playingMessageText.text = Language.instance.TextWaitingOpponent;

        // Only a real match needs the listener in Playing; a fake match goes straight to picking a
        // logo.
        if (!fakeMatch && (listener == null || listener.State != MultiplayerListener.GameState.Playing))
        {
            // A finished opponent ends the match; an aborted room is left by Update.
            if (listener != null && listener.State == MultiplayerListener.GameState.Finished)
            {
                FinishMatch();
            }
            yield break;
        }

        // ConnectOrder 1 makes this player the one who picks and broadcasts the logo.
        if (fakeMatch || listener.ConnectOrder == 1)
        {
            PickLogo();
            if (!fakeMatch)
            {
                // Sends the version, quiz type, level and logo, so the other player loads the same
                // one.
                listener.BroadCastLogoInfo(levelLoader.version, (int)levelLoader.quizType, levelLoader.level, levelLoader.logo);
            }
        }
        else
        {
            // A Level or Logo of 0 means no broadcast has arrived yet; the check runs once per
            // frame.
            while (listener.Level == 0 || listener.Logo == 0)
            {
                if (listener.State == MultiplayerListener.GameState.Finished)
                {
                    // Finished is not Playing, so the next check ends the coroutine right after
                    // FinishMatch.
                    FinishMatch();
                }
                if (listener.State != MultiplayerListener.GameState.Playing)
                {
                    yield break;
                }
                yield return null;
            }
            // The received values are copied into LevelLoader and then cleared on the listener, so
            // the next logo waits for a new broadcast.
            levelLoader.quizType = (QUIZ_TYPE)listener.QuizType;
            levelLoader.level = listener.Level;
            levelLoader.logo = listener.Logo;
            listener.CleanBroadCastLogoInfo();
            // These are the same two calls PickLogo makes, so both players prepare the logo the
            // same way.
            levelLoader.LoadLogoInfo(0);
            GameData.instance.GetLogoStatus(null, 0);
        }

        // PlayLogo ends here. This class never sets playingGame to true, so the clock in Update is
        // started elsewhere.
        logo.MultiplayerShowClosedLogoUI();
        playingMessageText.text = Language.instance.TextReady;
    }

    // A random logo of the Logo quiz's levels, not played before in this match when possible.
    // Loading it and checking its version makes its letters in GameData.
    void PickLogo()
    {
        LevelLoader levelLoader = LevelLoader.instance;
        levelLoader.quizType = QUIZ_TYPE.LOGO_QUIZ;
        int levelCount = Configure.instance.GetLevelCount(QUIZ_TYPE.LOGO_QUIZ);
        // Makes up to 20 random draws. If all 20 hit played logos, the last draw is used anyway,
        // so a repeat is possible.
        for (int tries = 0; tries < 20; tries++)
        {
            // Integer Random.Range excludes its maximum, so the +1 makes both ranges run from 1 up
            // to and including the count.
            levelLoader.level = Random.Range(1, levelCount + 1);
            levelLoader.logo = Random.Range(1, Configure.instance.GetLevelLogoCount(QUIZ_TYPE.LOGO_QUIZ, levelLoader.level) + 1);
            if (!playedLogos.Contains(levelLoader.level + "_" + levelLoader.logo))
            {
                break;
            }
        }
        // Added even when it repeats; duplicates do no harm because the list is only checked with
        // Contains.
        playedLogos.Add(levelLoader.level + "_" + levelLoader.logo);
        levelLoader.LoadLogoInfo(0);
        GameData.instance.GetLogoStatus(null, 0);
    }

    public void UpdatePlayerPointUI(bool correct)
    {
        // Only the player's score changes here; the opponent's is added in PlayNextLogo.
        if (correct)
        {
            playerScore++;
        }
        UpdateScoreUI();
    }

    void UpdateScoreUI()
    {
        playerScoreText.text = playerScore.ToString();
        opponentScoreText.text = opponentScore.ToString();
    }

    /// <summary>
    /// Started by the Logo once the player answered or the clock ran out: gets the opponent's
    /// answer, then after a pause loads the next logo or ends the match.
    /// </summary>
    public IEnumerator PlayNextLogo(bool correct)
    {
        bool opponentCorrect;
        if (fakeMatch)
        {
            // A coin flip that stops at fakeOpponentMaxScore. For example, with a max of 3 and
            // opponentScore 3, the opponent is always wrong.
            opponentCorrect = opponentScore < Configure.instance.fakeOpponentMaxScore && Random.Range(0, 2) == 1;
        }
        else
        {
            MultiplayerListener listener = MultiplayerListener.Instance;
            // Sends 1 or 0, then waits each frame until the opponent's answer is set (negative
            // means none yet) or the room leaves Playing.
            listener.BroadCastAnswer(correct ? 1 : 0);
            // An opponent that has finished sends no more answers.
            while (listener.OpponentAnswer < 0 && listener.State == MultiplayerListener.GameState.Playing)
            {
                yield return null;
            }
            // LeaveMatch may have run during the wait; matchPlaying being false then stops the
            // coroutine.
            if (!matchPlaying)
            {
                yield break;
            }
            // If the wait ended because the room left Playing, the still-negative answer counts as
            // wrong.
            opponentCorrect = listener.OpponentAnswer == 1;
            // Cleared so that the next logo's wait finds no answer.
            listener.CleanBroadCastOpponentAnswer();
        }

        if (opponentCorrect)
        {
            opponentScore++;
        }
        UpdateScoreUI();

        yield return new WaitForSeconds(nextLogoDelay);
        // Checked again, since LeaveMatch may have ended the match during the pause.
        if (!matchPlaying)
        {
            yield break;
        }

        // For example, with 5 logos per game, logoCount 4 becomes 5, the check fails, and the
        // match finishes.
        logoCount++;
        if (logoCount < Configure.multiplayerLogoPerGame)
        {
            SceneManager.LoadScene("Multiplayer");
        }
        else
        {
            FinishMatch();
        }
    }

    // The result and its hint bonus; the room is left and the menu shown again.
    void FinishMatch()
    {
        // Cleared first, so Update's abort check does not fire once the room is cleaned up.
        matchPlaying = false;
        MultiplayerListener listener = MultiplayerListener.Instance;
        if (!fakeMatch && listener != null)
        {
            // The opponent is told the match finished before the room is cleaned up; a fake match
            // has no room.
            listener.FinishGameBroadCast();
            listener.CleanUp();
        }
        SoundManager.instance.FinishGameAudio();

        int bonus;
        if (playerScore > opponentScore)
        {
            resultText.text = Language.instance.TextYouWin;
            // For example, a 4 to 2 score gives winHintBonus + 2 × winHintPerDifferentLogo.
            bonus = Configure.instance.winHintBonus + Configure.instance.winHintPerDifferentLogo * (playerScore - opponentScore);
        }
        else if (playerScore == opponentScore)
        {
            resultText.text = Language.instance.TextDraw;
            bonus = Configure.instance.drawHintBonus;
        }
        else
        {
            resultText.text = Language.instance.TextYouLose;
            bonus = Configure.instance.loseHintBonus;
        }
        hintBonusText.text = Language.instance.TextHintBonus + " " + bonus;
        // The bonus is added to the saved hint count, and the top bar is refreshed from the stored
        // value.
        GameData.instance.SetHint(GameData.instance.GetHint() + bonus);
        topBarIcon.UpdateHintNumber(GameData.instance.GetHint());

        playingMessageText.text = string.Empty;
        logo.gameObject.SetActive(false);
        resultPanel.SetActive(true);
        // The menu comes back beside the result so a new match can start; matchPanel stays active
        // with the final scores.
        ShowMenu();
    }
}
