/*
 * Holds designer-set tuning values for the whole game on one persistent singleton read through
 * Configure.instance: hint prices, shop packs, level tables, multiplayer rewards, ad switches and
 * store IDs. The level lookups read per-level lists by one-based level number. For a quiz type of
 * NONE or a level of 0 they fall back to the current selection in LevelLoader.instance. Only
 * LOGO_QUIZ has data; every other type yields 0 or black.
 */
using System.Collections.Generic;
using UnityEngine;

public class Configure : MonoBehaviour {

    public static Configure instance = null;

    [Header("Hint Cost")]
    public int hintShowClue1Cost;
    public int hintShowClue2Cost;
    public int hintBombCost;
    public int hintShowLetterCost;
    public int hintSkipRiddleCost;

    [Header("Settings")]
    public int hintBombRemoveLetter;
    public int defaultHintNumber;
    public Font loadingTextFont;

    [Header("Bonus")]
    public int bonusHintEveryLogo;
    public int bonusHintNumberAdd;

    [Header("Shop")]
    public float hintPack1Cost;
    public int hintPack1Hint;    
    public float hintPack2Cost;
    public int hintPack2Hint;    
    public float hintPack3Cost;
    public int hintPack3Hint;    
    public float hintPack4Cost;
    public int hintPack4Hint;
    public int watchVideoHint;
    
    [Header("Logo Quiz/Level Settings")]
    public List<int> logoQuizLevelLogo = new List<int>();
    /// <summary>
    /// Parallel to logoQuizLevelLogo: entry i is the logo count that level i+1 requires, read by
    /// GetLevelRequireLogoCount.
    /// </summary>
    public List<int> logoQuizLevelRequireLogoCount = new List<int>();
    /// <summary>
    /// Components are scaled to the 0 to 1 range by dividing by 255; for example 200/255 is about
    /// 0.78, a light grey.
    /// </summary>
    public Color lockedLogoLetterColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 1f);
    /// <summary>
    /// Alpha 0 makes this color fully transparent whatever its other components are.
    /// </summary>
    public Color lockedSuggestionLetterColor = new Color(255f, 255f, 255f, 0f);
    public Color loadingTextColor = new Color(102f / 255f, 153f / 255f, 51f / 255f, 1f);

    [Header("Level Color")]
    [Header("Multiplayer")]
    public float timePerLogo;
    public int winHintBonus;
    public int winHintPerDifferentLogo;
    public int drawHintBonus;
    public int loseHintBonus;

    [Header("Enable Fake Multiplayer")]
    public bool fakeMultiplayer;
    public bool fakeShowCountdown;
    public int fakeOpponentMaxScore;
    public int faceWaitOpponentTime;

    /// <summary>
    /// Fixed number of logos per multiplayer game. Being const, it does not appear in the
    /// inspector.
    /// </summary>
    public const int multiplayerLogoPerGame = 5;

    [Header("Ads")]
    public bool enableGoogleBanner;
    public bool enableGoogleInterstitial;

    [Header("Show Ads")]
    public bool showBannerOnMainScene;
    public bool showBannerOnShopScene;
    public bool showBannerOnOptionScene;
    public bool showBannerOnMultiplayerScene;
    public bool showBannerOnLevelsScene;
    public bool showBannerOnLevelScene;
    public bool showBannerOnLogoScene;
    public int showInterstitialEveryLogo;

    [Header("Rate")]
    public string googleStoreAppID;
    public string iOSStoreAppID;
    
    [Header("Debug")]    
    public bool debugOn;

    /// <summary>
    /// Same singleton pattern as AdsManager: the first instance stays and later copies destroy
    /// themselves.
    /// </summary>
    void Awake() 
    {
        if (instance == null) 
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }
        
        DontDestroyOnLoad(gameObject);
    }   

    /// <summary>
    /// Only LOGO_QUIZ has a level table. All other types, including NONE, give 0.
    /// </summary>
    public int GetLevelCount (QUIZ_TYPE quizType)
    {
        switch (quizType)
        {
            case QUIZ_TYPE.NONE:
                return 0;

            case QUIZ_TYPE.LOGO_QUIZ:
                return logoQuizLevelLogo.Count;

            case QUIZ_TYPE.SLOGAN_QUIZ:
                return 0;

            case QUIZ_TYPE.MINIMALIST_QUIZ:
                return 0;

            case QUIZ_TYPE.EXPERT_QUIZ:
                return 0;

            default:
                return 0;
        }
    }

    public int GetLevelLogoCount (QUIZ_TYPE quizType = QUIZ_TYPE.NONE, int level = 0)
    {
        // NONE and 0 act as "use the current selection" sentinels, replaced from
        // LevelLoader.instance.
        if (quizType == QUIZ_TYPE.NONE)
        {
            quizType = LevelLoader.instance.quizType;
        }

        if (level == 0)
        {
            level = LevelLoader.instance.level;
        }

        switch (quizType)
        {
            case QUIZ_TYPE.NONE:
                return 0;

            case QUIZ_TYPE.LOGO_QUIZ:
                // Levels are one-based: level 3 reads logoQuizLevelLogo[2]. A level above the
                // list's count throws.
                return logoQuizLevelLogo[(level - 1)];

            case QUIZ_TYPE.SLOGAN_QUIZ:
                return 0;

            case QUIZ_TYPE.MINIMALIST_QUIZ:
                return 0;

            case QUIZ_TYPE.EXPERT_QUIZ:
                return 0;

            default:
                return 0;
        }
    }

    public int GetLevelRequireLogoCount (int level)
    {
        // Unlike GetLevelLogoCount, the quiz type always comes from LevelLoader, and level 0 is
        // not replaced but returns 0.
        QUIZ_TYPE quizType = LevelLoader.instance.quizType;
        int requireCount = 0;

        if (quizType == QUIZ_TYPE.NONE || level == 0)
        {
            return requireCount;
        }

        switch (quizType)
        {
            case QUIZ_TYPE.LOGO_QUIZ:
                // Same one-based indexing: level 1 reads entry 0.
                requireCount = instance.logoQuizLevelRequireLogoCount[(level - 1)];
                break;

            case QUIZ_TYPE.SLOGAN_QUIZ:
                break;

            case QUIZ_TYPE.MINIMALIST_QUIZ:
                break;

            case QUIZ_TYPE.EXPERT_QUIZ:
                break;
        }

        return requireCount;
    }

    /// <summary>
    /// Every branch returns black, so the arguments matter only through the LevelLoader lookups
    /// they may trigger.
    /// </summary>
    public Color GetLevelColor (QUIZ_TYPE quizType = QUIZ_TYPE.NONE, int level = 0)
    {
        if (quizType == QUIZ_TYPE.NONE)
        {
            quizType = LevelLoader.instance.quizType;
        }

        if (level == 0)
        {
            level = LevelLoader.instance.level;
        }

        switch (quizType)
        {
            case QUIZ_TYPE.NONE:
                return Color.black;

            case QUIZ_TYPE.LOGO_QUIZ:
                return Color.black;

            case QUIZ_TYPE.SLOGAN_QUIZ:
                return Color.black;

            case QUIZ_TYPE.MINIMALIST_QUIZ:
                return Color.black;

            case QUIZ_TYPE.EXPERT_QUIZ:
                return Color.black;

            default:
                return Color.black;
        }
    }

    public bool IsShowBanner()
    {
        // Always true, so callers' banner checks depend only on enableGoogleBanner and the
        // per-scene flags.
        return true;
    }
}
