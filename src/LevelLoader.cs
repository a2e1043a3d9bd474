/*
 * Keeps the current quiz type, level and logo number across scenes, together with the parsed data
 * of one logo. LoadLogoInfo builds a Resources path from quizType, level and the logo number,
 * loads that text asset and passes its text to LoadLogoFromFile. That method clears the previous
 * values and refills them from "KEY: value" lines. ButtonPopup shows the parsed clues.
 * keepLogoStatus records, for ShopSceneController, whether leaving the shop returns to the Logo
 * scene. GetLogoTexturePath builds the matching image folder from the same quiz type and level.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelLoader : MonoBehaviour
{

    public static LevelLoader instance = null;

    [Header("Level Info")]
    public QUIZ_TYPE quizType;
    /// <summary>
    /// Both level and logo must be non-zero for GetLogoInfoPath to build a path.
    /// </summary>
    public int level;
    public int logo;

    [Header("Logo Info")]
    public string hintClue1;
    public string hintClue2;
    public string url;
    public string logoImage;
    /// <summary>
    /// Filled in file order by LoadLogoFromFile and cleared by ResetVariables before each parse. A
    /// piece that is empty or a single space is stored as an empty string, so positions are kept.
    /// </summary>
    public List<string> logoTexts = new List<string>();
    public List<int> enableTexts = new List<int>();
    public int star;
    public int version;
    
    [Header("Level Status")]
    public bool keepLogoStatus;
	public bool multiplayerMode;

    /// <summary>
    /// These prefixes are matched with StartsWith in LoadLogoFromFile. Each value is the rest of
    /// the line after the prefix is removed, then trimmed.
    /// </summary>
    string strQuizType = "QUIZ TYPE: ";
    string strLevel = "LEVEL: ";
    /// <summary>
    /// "LOGO IMAGE: " and "LOGO TEXT: " do not start with "LOGO: " because of the colon. This
    /// earlier check therefore does not catch those lines.
    /// </summary>
    string strLogo = "LOGO: ";
    string strHintClue1 = "HINT CLUE 1: ";
    string strHintClue2 = "HINT CLUE 2: ";
    string strURL = "URL: ";
    string strLogoImage = "LOGO IMAGE: ";
    string strLogoText = "LOGO TEXT: ";
    string strEnableText = "ENABLE TEXT: ";
    string strStar = "STAR: ";
    string strVersion = "VERSION: ";

    void Awake()
    {
        // Check if instance already exists
        if (instance == null)
        {
            // If not, set instance to this
            instance = this;
        }

        // If instance already exists and it's not this:
        else if (instance != this)
        {
            // Then destroy this. This enforces singleton pattern.
            Destroy(gameObject);
        }

        // Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// A myLogo of 0 means the logo field is used. If no asset can be loaded, only a log line is
    /// written and the previously parsed values stay as they were.
    /// </summary>
    public void LoadLogoInfo(int myLogo = 0)
    {
        TextAsset logoTextFile = Resources.Load(GetLogoInfoPath(myLogo), typeof(TextAsset)) as TextAsset;
        if (logoTextFile != null)
        {
            LoadLogoFromFile(logoTextFile.text);
        }
        else
        {
            // This logs myLogo as it was passed. When the logo field was used, the message
            // therefore shows 0.
            Debug.Log("Cannot load logo text file: " + myLogo + ".txt");
        }
    }

    /// <summary>
    /// Returns an empty string when the quiz type is NONE, level is 0, or the resolved logo is 0.
    /// For example, LOGO_QUIZ with level 3 and logo 7 gives "Levels/Logos/Level3/7".
    /// </summary>
    private string GetLogoInfoPath(int myLogo = 0)
    {
        string quizDirectory = "Levels/";

        switch (quizType)
        {
            case QUIZ_TYPE.LOGO_QUIZ:
                quizDirectory = quizDirectory + "Logos";
                break;
            case QUIZ_TYPE.SLOGAN_QUIZ:
                quizDirectory = quizDirectory + "Slogans";
                break;
            case QUIZ_TYPE.MINIMALIST_QUIZ:
                quizDirectory = quizDirectory + "Minimalist";
                break;
            case QUIZ_TYPE.EXPERT_QUIZ:
                quizDirectory = quizDirectory + "Expert";
                break;
            case QUIZ_TYPE.NONE:
                quizDirectory = string.Empty;
                break;
        }

        // Because 0 falls back to the field, a caller cannot ask for logo 0 explicitly.
        if (myLogo == 0)
        {
            myLogo = logo;
        }

        if (quizDirectory != string.Empty && level != 0 && myLogo != 0)
        {
            return quizDirectory + "/Level" + level.ToString() + "/" + myLogo.ToString();
        }
        else
        {
            return string.Empty;
        }
    }

    private void LoadLogoFromFile(string content)
    {
        // Blank lines are dropped. A trailing "\r" from CRLF files stays on each line, but the
        // Trim on every value removes it.
        string[] lines = content.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

        // Clearing first stops the lists from growing across logos. Any key missing from the file
        // leaves its field empty or 0.
        ResetVariables();

        foreach (string line in lines)
        {
            // The QUIZ TYPE, LEVEL and LOGO lines are ignored. Those values come from the fields
            // that callers set.
            if (line.StartsWith(strQuizType))
            {
                continue;
            }
            else if (line.StartsWith(strLevel))
            {
                continue;
            }
            else if (line.StartsWith(strLogo))
            {
                continue;
            }
            else if (line.StartsWith(strHintClue1))
            {
                // Replace removes every occurrence of the prefix, not only the leading one.
                hintClue1 = line.Replace(strHintClue1, string.Empty).Trim();
            }
            else if (line.StartsWith(strHintClue2))
            {
                hintClue2 = line.Replace(strHintClue2, string.Empty).Trim();
            }
            else if (line.StartsWith(strURL))
            {
                url = line.Replace(strURL, string.Empty).Trim();
            }
            else if (line.StartsWith(strLogoImage))
            {
                logoImage = line.Replace(strLogoImage, string.Empty).Trim();
            }
            else if (line.StartsWith(strLogoText))
            {
                string readLogoText = line.Replace(strLogoText, string.Empty).Trim();
                // Splitting with None keeps empty pieces, so positions line up. For example,
                // "A||B" and "A| |B" both give "A", "", "B".
                string[] logoTextLines = readLogoText.Split(new string[] { "|" }, System.StringSplitOptions.None);
                for (int i = 0; i < logoTextLines.Length; i++)
                {
                    if (logoTextLines[i] == " " || logoTextLines[i] == string.Empty)
                    {
                        logoTexts.Add(string.Empty);
                    }
                    else
                    {
                        logoTexts.Add(logoTextLines[i]);
                    }
                }
            }
            else if (line.StartsWith(strEnableText))
            {
                string readEnableText = line.Replace(strEnableText, string.Empty).Trim();
                string[] enableTextLines = readEnableText.Split(new string[] { "|" }, System.StringSplitOptions.None);
                for (int i = 0; i < enableTextLines.Length; i++)
                {
                    // Only the exact piece "0" means disabled. For example, "0|1|x|0" gives 0, 1,
                    // 1, 0.
                    if (enableTextLines[i] == "0")
                    {
                        enableTexts.Add(0);
                    }
                    else
                    {
                        enableTexts.Add(1);
                    }
                }
            }
            else if (line.StartsWith(strStar))
            {
                // int.Parse throws on text that is not a number. The exception leaves LoadLogoInfo
                // with the fields before this line already filled.
                star = int.Parse(line.Replace(strStar, string.Empty).Trim());
            }
            else if (line.StartsWith(strVersion))
            {
                version = int.Parse(line.Replace(strVersion, string.Empty).Trim());
            }
        }
    }

    /// <summary>
    /// LOGO_QUIZ with level 3 gives "Quizzes/Logos/Level3", and level 0 gives an empty string. NONE
    /// gives an empty string at any level. A negative level with a quiz type gives the folder
    /// without a level part, such as "Quizzes/Logos".
    /// </summary>
    public string GetLogoTexturePath()
    {
        string quizDirectory = "Quizzes/";

        switch (quizType)
        {
            case QUIZ_TYPE.LOGO_QUIZ:
                quizDirectory = quizDirectory + "Logos";
                break;
            case QUIZ_TYPE.SLOGAN_QUIZ:
                quizDirectory = quizDirectory + "Slogans";
                break;
            case QUIZ_TYPE.MINIMALIST_QUIZ:
                quizDirectory = quizDirectory + "Minimalist";
                break;
            case QUIZ_TYPE.EXPERT_QUIZ:
                quizDirectory = quizDirectory + "Expert";
                break;
            case QUIZ_TYPE.NONE:
                quizDirectory = string.Empty;
                break;
        }

        if (quizDirectory != string.Empty && level > 0)
        {
            return quizDirectory + "/Level" + level.ToString();
        }
        else if (level == 0)
        {
            return string.Empty;
        }
        else
        {
            return quizDirectory;
        }
    }

    /// <summary>
    /// Only the parsed logo data is reset here. quizType, level, logo, keepLogoStatus and
    /// multiplayerMode are left untouched.
    /// </summary>
    private void ResetVariables()
    {
        hintClue1 = string.Empty;
        hintClue2 = string.Empty;
        url = string.Empty;
        logoImage = string.Empty;
        logoTexts.Clear();
        enableTexts.Clear();
        star = 0;
        version = 0;
    }
}
