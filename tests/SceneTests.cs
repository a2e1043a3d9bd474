/*
 * Drives whole screens through Game's helpers: startup, menu navigation, the level list, the Logo
 * screen's paid helps, the shop with its store, the options and the top bar. Each test starts on a
 * fresh folder with 10 hints, so every hint count traces to a cost: Clue 1 and Show Letter 1, Bomb
 * 2 and Skip 3. PayingStore stands in for a store that takes payment; it is handed to IAPManager
 * after the stub store has declined a purchase.
 */
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    [Fact]
    public void StartCreatesTheSaveAndPrefsThenOpensMain()
    {
        Game.Start();
        // The 1.2 s waited by Game.Start already took the game past Splash.
        Assert.Equal("Main", Host.LoadedScene);
        Assert.True(File.Exists(Path.Combine(Game.DataFolder, "data.dat")));
        Assert.Equal(10, GameData.instance.GetHint());
        Assert.Equal(1, PlayerPrefs.GetInt(Language.stringSoundOn));
        Assert.Equal(1, PlayerPrefs.GetInt(Language.stringVibrateOn));
        Assert.Equal(1, PlayerPrefs.GetInt(Language.stringTopBarIconHint));
        Assert.True(PlayerPrefs.HasKey(Language.stringLastInterstitialLogo));
        Assert.Contains("Banner shown", Host.Lines);
    }

    [Fact]
    public void MainMenuOpensEachSceneAndBackReturns()
    {
        Game.Start();
        Game.Tap("Play");
        Assert.Equal("Levels", Host.LoadedScene);
        Assert.Equal(QUIZ_TYPE.LOGO_QUIZ, LevelLoader.instance.quizType);
        Game.Back();
        Assert.Equal("Main", Host.LoadedScene);
        Game.Tap("Shop");
        Assert.Equal("Shop", Host.LoadedScene);
        Game.Tap("Back");
        Assert.Equal("Main", Host.LoadedScene);
        Game.Tap("Options");
        Assert.Equal("Options", Host.LoadedScene);
        Game.Back();
        Game.Tap("Multiplayer");
        Assert.Equal("Multiplayer", Host.LoadedScene);
    }

    [Fact]
    public void LevelsShowOpenAndLockedBlocks()
    {
        Game.Start();
        Game.OpenLogo(3);
        Game.Tap("Skip");
        Game.Tap("OK");
        // The first Back leaves logo 3 for the level screen, the second reaches Levels.
        Game.Back();
        Game.Back();

        Assert.Equal("Level 1", Game.Text("Open Level Text"));
        Assert.Equal("1/6", Game.Text("Logo Number"));
        Assert.Equal("2", Game.Text("Point Number"));
        // One of six logos solved: 1/6 is about 16.7, shown as 17%.
        Assert.Equal("17%", Game.Text("Slider Percent"));
        Assert.Equal("Level 2", Game.Text("Closed Level Text"));
        Assert.Equal("Answer 2 pics to unlock", Game.Text("Closed Level Locked Text"));
        // Level 2 is locked, so no second Start can be tapped.
        Assert.False(Host.Tap("Start", 2));
        Game.Tap("Start");
        Assert.Equal("Level", Host.LoadedScene);
        Assert.Equal(1, LevelLoader.instance.level);
    }

    [Fact]
    public void LevelShowsItsLogosAndATapOpensOne()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Tap("Skip");
        Game.Tap("OK");
        Game.Back();
        Assert.Equal("Level", Host.LoadedScene);
        Host.Frame();

        // Host.Screen gives the screen as text; a skipped logo shows a check mark.
        Assert.Contains("[Pic] <Quizzes/Logos/Level1/pic6>", Host.Screen());
        Assert.Contains("Stars <Textures/Star_complete_1>", Host.Screen());
        Assert.Contains("Stars <Textures/Star_3>", Host.Screen());
        // Split gives two parts, so exactly one check mark is shown, the one for logo 1.
        Assert.Equal(2, Host.Screen().Split("Check <").Length);
        Game.Tap("Pic", 4);
        Assert.Equal("Logo", Host.LoadedScene);
        Assert.Equal(4, LevelLoader.instance.logo);
    }

    [Fact]
    public void ClueOneCostsOnceThenShowsFree()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Tap("Clue 1");
        Assert.Equal("Cost: 1 hint", Game.Text("Hint Cost"));
        Game.Tap("OK");
        Game.Wait(0.5f);

        Assert.Equal("A fox drawn as a bolt of lightning.", Game.Text("Info"));
        Assert.Equal(9, GameData.instance.GetHint());
        Assert.Equal("9", Game.Text("Hint Number"));
        Game.Tap("Close");
        Assert.False(Game.Shown("Info Popup"));

        Game.Tap("Clue 1");
        // Once paid, the clue opens straight away with no cost popup and no charge.
        Assert.False(Game.Shown("Button Popup"));
        Assert.Equal("A fox drawn as a bolt of lightning.", Game.Text("Info"));
        Assert.Equal(9, GameData.instance.GetHint());
    }

    [Fact]
    public void BombRemovesWrongLettersUntilNoneAreLeft()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Tap("Bomb");
        Game.Tap("OK");
        // The first bomb takes 3 of the 10 suggestions away and costs 2 hints.
        Assert.Equal(7, Game.Logo.suggestionLetterObjects.FindAll(o => o.activeSelf && o.transform.GetChild(0).gameObject.activeSelf).Count);
        Assert.Equal(8, GameData.instance.GetHint());

        Game.Tap("Bomb");
        Game.Tap("OK");
        Game.Tap("Bomb");
        Game.Tap("OK");
        // The second bomb removes one more letter for 2 hints; the third finds no wrong letter
        // left, shows the message and charges nothing: 10 − 2 − 2 = 6.
        Assert.Equal(6, Game.Logo.suggestionLetterObjects.FindAll(o => o.activeSelf && o.transform.GetChild(0).gameObject.activeSelf).Count);
        Assert.Equal("No matching letters", Game.Text("Message Text"));
        Assert.Equal(6, GameData.instance.GetHint());
    }

    [Fact]
    public void SkipSolvesTheLogo()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Tap("Skip");
        Game.Tap("OK");

        Assert.Equal(Language.statusOpen, GameData.instance.GetLogoStatus("1_1_1", 1));
        // Skip costs 3: 10 − 3 = 7.
        Assert.Equal(7, GameData.instance.GetHint());
        Assert.True(Game.Shown("Open Logo"));
        Assert.Equal("Points: +1", Game.Text("Point Plus"));
    }

    [Fact]
    public void TooFewHintsLeadToTheShopAndBackToTheSameLogo()
    {
        Game.Start();
        GameData.instance.SetHint(0);
        Game.OpenLogo(2);
        Game.Tap("Show Letter");
        // With no hints the cost popup never opens; a message points to the shop instead.
        Assert.False(Game.Shown("Button Popup"));
        Assert.Equal("Running out of hints. Visit our shop to get more hints.", Game.Text("Description"));

        Game.Tap("OK");
        Assert.Equal("Shop", Host.LoadedScene);
        Game.Tap("Back");
        // Back in the shop returns to the logo it was entered from, not to Main.
        Assert.Equal("Logo", Host.LoadedScene);
        Assert.Equal(2, LevelLoader.instance.logo);
        Game.Back();
        Assert.Equal("Level", Host.LoadedScene);
    }

    [Fact]
    public void PrevAndNextMoveBetweenLogos()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Tap("Skip");
        Game.Tap("OK");
        // The first logo of a level has no Prev button.
        Assert.False(Game.Shown("Prev"));
        Game.Tap("Next");
        Assert.Equal(2, LevelLoader.instance.logo);
        Assert.True(Game.Shown("Closed Logo"));

        Game.Tap("Skip");
        Game.Tap("OK");
        Game.Tap("Prev");
        Assert.Equal(1, LevelLoader.instance.logo);
        Assert.True(Game.Shown("Open Logo"));
    }

    /// <summary>
    /// Plays a store that has been paid: a purchase goes at once to the listener's ProcessPurchase,
    /// with no store extensions.
    /// </summary>
    class PayingStore : IStoreController, IExtensionProvider
    {
        readonly IStoreListener listener;

        public PayingStore(IStoreListener listener)
        {
            this.listener = listener;
            // The only product it knows is hint pack 2.
            products = new ProductCollection(new[] { new Product(new ProductDefinition(IAPManager.mHintPack2, ProductType.Consumable), true) });
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(Product product)
        {
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return default(T);
        }
    }

    [Fact]
    public void ShopSellsOnlyWhenPaidAndGivesHintsForAVideo()
    {
        Game.Start();
        Game.Tap("Shop");
        Game.Tap("Hint Pack 2");
        Game.Wait(0.6f);
        // The stub store declined the payment, so the hints stay at 10.
        Assert.Equal(10, GameData.instance.GetHint());

        IAPManager iap = GameObject.FindGameObjectWithTag("IAPManager").GetComponent<IAPManager>();
        PayingStore store = new PayingStore(iap);
        // Handing the paying store to IAPManager replaces the stub store's controller.
        iap.OnInitialized(store, store);
        Game.Wait(1f);
        Game.Tap("Hint Pack 2");
        Game.Wait(1.6f);
        // Hint pack 2 adds 50: 10 + 50 = 60.
        Assert.Equal(60, GameData.instance.GetHint());
        Assert.Equal("60", Game.Text("Hint Number"));
        Assert.Equal("Thank you. Your purchase was successful.", Game.Text("Message Text"));

        Game.Wait(1f);
        Game.Tap("Watch Video");
        Game.Wait(0.6f);
        // Watching a video adds 3 hints: 60 + 3 = 63.
        Assert.Equal(63, GameData.instance.GetHint());
    }

    [Fact]
    public void RestorePurchasesIsNotSupportedHere()
    {
        Game.Start();
        Game.Tap("Shop");
        Game.Tap("Restore Purchases");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Host.Lines);
    }

    [Fact]
    public void OptionsKeepTogglesAndOpenLeaderboardAndRate()
    {
        Game.Start();
        // Signed in so the Leaderboard tap below has a player to report.
        PlayGamesPlatform.Instance.Authenticate(success => { });
        Game.OpenLogo(1);
        Game.Tap("Skip");
        Game.Tap("OK");
        Game.Back();
        Game.Tap("Back");
        // Back leaves the logo for the level screen, the Back button goes to Levels and the last
        // Back reaches Main.
        Game.Back();
        Game.Tap("Options");

        Game.Tap("Sound");
        Assert.Equal("Sound Off", Game.Text("Sound Text"));
        Game.Wait(1f);
        Game.Tap("Vibrate");
        Assert.Equal("Vibrate Off", Game.Text("Vibrate Text"));
        Assert.Equal(0, PlayerPrefs.GetInt(Language.stringSoundOn));
        Game.Wait(1f);
        Game.Tap("Leaderboard");
        Game.Wait(1f);
        Assert.Contains("Leaderboard LEADERBOARD_ID: Local Player 1", Host.Lines);
        Game.Tap("Rate");
        Game.Wait(0.6f);
        Assert.Contains("Open URL: market://details?id=com.example.picturequiz", Host.Lines);

        // Restarting on the same folder shows both toggles kept off.
        Game.Start(Game.DataFolder);
        Game.Tap("Options");
        Assert.Equal("Sound Off", Game.Text("Sound Text"));
        Assert.Equal("Vibrate Off", Game.Text("Vibrate Text"));
    }

    [Fact]
    public void TopBarSwitchesBetweenHintsAndLogos()
    {
        Game.Start();
        Assert.False(Game.Shown("Logo Icon"));
        Game.Tap("Hint Icon");
        // The top bar now shows the logo count, 0 with nothing solved yet.
        Assert.Equal("0", Game.Text("Logo Number"));
        Assert.False(Game.Shown("Hint Icon"));
        Game.Tap("Play");
        Assert.True(Game.Shown("Logo Icon"));
        Game.Tap("Logo Icon");
        // Tapping the logo icon sets the preference back to 1.
        Assert.Equal(1, PlayerPrefs.GetInt(Language.stringTopBarIconHint));
    }
}
