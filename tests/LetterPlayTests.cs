/*
 * Plays logo 1 of level 1, whose answer the tests spell as zapfox, by tapping suggestions and
 * answer slots, and checks both the screen and what GameData records for the logo. Slot reads an
 * answer slot by its 1-based position, Sprite reads the name of an image's override sprite, and
 * FreeSuggestions counts suggestions whose letter can still be tapped. Every test starts on a
 * fresh data folder through Game.Start, so it begins with 10 hints and no progress.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LetterPlayTests
{
    static LogoLetter Slot(int number)
    {
        // number is 1-based: Slot(2) reads logoLetterObjects[1].
        return Game.Logo.logoLetterObjects[number - 1].GetComponent<LogoLetter>();
    }

    static string Sprite(string name)
    {
        Sprite sprite = GameObject.Find(name).GetComponent<Image>().overrideSprite;
        // Null when no override sprite is set, which the tests read as an empty slot.
        return sprite == null ? null : sprite.name;
    }

    static int FreeSuggestions()
    {
        // A suggestion counts only while both it and its letter child are active; spending a
        // letter in a slot hides the child.
        return Game.Logo.suggestionLetterObjects.Count(o => o.activeSelf && o.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void TheRightAnswerOpensTheLogo()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Spell("zapfox");

        Assert.Equal(Language.statusOpen, GameData.instance.GetLogoStatus("1_1_1", 1));
        Assert.True(Game.Shown("Open Logo"));
        Assert.Equal("Points: +1", Game.Text("Point Plus"));
        Assert.Equal("1", GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>().logoNumber.text);
        Assert.Contains("Sound: Correct Answer", Host.Lines);
    }

    [Fact]
    public void AFullWrongAnswerShowsTheMessage()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Spell("xofpaz");

        Assert.Equal("Wrong Answer", Game.Text("Message Text"));
        Assert.Contains("Vibrate", Host.Lines);
        Assert.Contains("Sound: Wrong Answer", Host.Lines);
        Assert.True(Game.Logo.filledAllLetters);
        Assert.True(Game.Shown("Closed Logo"));
    }

    [Fact]
    public void AFilledLetterGoesBackToItsSuggestion()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Spell("za");
        Assert.Equal("Letters/a", Sprite("Letter 2"));
        // Ten suggestions less the two letters spelled gives 8.
        Assert.Equal(8, FreeSuggestions());
        // Index 1 of the saved list is slot 2; "0" marks an empty slot, as the assertion after the
        // tap below shows.
        Assert.NotEqual("0", GameData.instance.GetListLogoLetters()[1]);

        Game.Tap("Letter 2");
        Assert.Null(Sprite("Letter 2"));
        Assert.True(string.IsNullOrEmpty(Slot(2).userLetter));
        Assert.Equal(9, FreeSuggestions());
        Assert.Equal("0", GameData.instance.GetListLogoLetters()[1]);

        Game.Tap("Letter 3");
        // Slot 3 is empty, so tapping it frees nothing and the count stays at 9.
        Assert.Equal(9, FreeSuggestions());
    }

    [Fact]
    public void ShowLetterLocksTheRightLetterForItsCost()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Tap("Show Letter");
        Assert.Equal("Cost: 1 hint", Game.Text("Hint Cost"));
        Game.Tap("OK");
        Game.Wait(0.7f);
        Assert.Equal("Choose letter or", Game.Text("Message Text"));
        // The selected-letter sprite marks the slot Show Letter offers to fill.
        Assert.Equal("Textures/Selected letter button", Sprite("Letter 3"));

        Game.Tap("Letter 3");
        Assert.True(Slot(3).locked);
        Assert.Equal("p", Slot(3).userLetter);
        Assert.Equal("Letters/p", Sprite("Letter 3"));
        Assert.Null(Sprite("Letter 4"));
        // 10 starting hints less the cost of 1 shown in the popup.
        Assert.Equal(9, GameData.instance.GetHint());
        Assert.Equal("9", Game.Text("Hint Number"));
        // The saved entry for slot 3 ends in "x" once it is locked, like the "1x" entry written in
        // the save-file tests.
        Assert.EndsWith("x", GameData.instance.GetListLogoLetters()[2]);
        Game.Wait(0.1f);
        Assert.False(Game.Shown("Message Button"));

        Game.Tap("Letter 3");
        // A locked slot ignores the tap and keeps its letter.
        Assert.Equal("p", Slot(3).userLetter);
    }

    [Fact]
    public void ProgressIsRestoredWhenTheLogoOpensAgain()
    {
        Game.Start();
        Game.OpenLogo(1);
        Game.Spell("za");
        Game.Tap("Bomb");
        Game.Tap("OK");
        Game.Tap("Show Letter");
        Game.Tap("OK");
        Game.Wait(0.7f);
        Game.Tap("Letter 6");
        Game.Back();
        // Back returns to the level screen, and the first Pic opens logo 1 again, which has to
        // rebuild the slots from what was saved.
        Game.Tap("Pic");

        Assert.Equal("Letters/z", Sprite("Letter 1"));
        Assert.Equal("a", Slot(2).userLetter);
        Assert.True(Slot(6).locked);
        Assert.Equal("x", Slot(6).userLetter);
        Assert.False(Slot(1).locked);
        // 10 suggestions less z and a, the three the bomb removed, and the x placed by Show Letter
        // leave 4; freeing z from slot 1 below brings 5.
        Assert.Equal(4, FreeSuggestions());
        Game.Tap("Letter 1");
        Assert.Equal(5, FreeSuggestions());
        // Slot 1 was filled by hand, not locked, so it can be emptied and its saved entry goes
        // back to "0".
        Assert.Equal("0", GameData.instance.GetListLogoLetters()[0]);
    }
}
