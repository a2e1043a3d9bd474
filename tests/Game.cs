// Runs the game as the console host does: the start's scenes on the engine stand-in, in a fresh
// data folder for each test.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>
    /// Set by every Start; passing it back to a later Start reopens the same folder, so whatever
    /// the game saved there is read again.
    /// </summary>
    public static string DataFolder;

    // Splash, then Main after its second.
    public static void Start(string dataFolder = null)
    {
        // With no folder given, each Start gets a new temporary folder named from "quiz", so a
        // test begins with no save file and no prefs from another test.
        DataFolder = dataFolder ?? Directory.CreateTempSubdirectory("quiz").FullName;
        Host.Echo = false;
        Host.Reset(DataFolder);
        // The store controller is a static field of IAPManager, so it would outlive one test and
        // carry over to the next, such as a paying store set by a shop test; clearing it by
        // reflection makes each start face the stub store again.
        typeof(IAPManager).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameScenes.Register();
        Host.Start("Splash");
        Wait(1.2f);
    }

    public static void Wait(float seconds)
    {
        // Each frame is counted as 0.1 s, and the 0.001 margin keeps float rounding from adding a
        // frame: Wait(1.2f) runs 12 frames, Wait(0.1f) runs 1.
        for (float t = 0f; t < seconds - 0.001f; t += 0.1f)
        {
            Host.Frame();
        }
    }

    public static void Tap(string name, int n = 1)
    {
        // n is handed on to Host.Tap and picks among objects of the same name, as the level in
        // OpenLogo; a tap Host refuses fails the test, and one frame then lets it take effect.
        Assert.True(Host.Tap(name, n), "tap " + name);
        Host.Frame();
    }

    public static void Back()
    {
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.Frame();
    }

    public static string Text(string name)
    {
        // GameObject.Find gives null for an absent object, so this throws there; use Shown to test
        // whether something is on screen.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    // Main → Levels → Level → Logo.
    public static void OpenLogo(int logo, int level = 1)
    {
        Tap("Play");
        Tap("Start", level);
        Tap("Pic", logo);
        Assert.Equal("Logo", Host.LoadedScene);
    }

    public static Logo Logo
    {
        get { return GameObject.FindGameObjectWithTag("Logo").GetComponent<Logo>(); }
    }

    // Taps the suggestions that spell the answer, in order.
    public static void Spell(string answer)
    {
        foreach (char letter in answer.Where(c => c != ' '))
        {
            // Takes the first suggestion with that letter whose letter child is still active, so a
            // letter that occurs twice uses the next free suggestion; spaces in the answer are
            // skipped above.
            SuggestionLetter suggestion = Logo.suggestionLetterObjects
                .Select(o => o.GetComponent<SuggestionLetter>())
                .First(s => s.letter == letter.ToString() && s.transform.GetChild(0).gameObject.activeSelf);
            Tap(suggestion.transform.GetChild(0).gameObject.name);
        }
    }
}
