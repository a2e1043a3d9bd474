/*
 * Checks GameData's save file in a test data folder: values written through GameData survive a
 * second Game.Start on the same folder, a file holding anything but a string stops startup, and a
 * raised logo data version makes that logo's letters anew. SelectLogo points LevelLoader at one
 * logo of the logo quiz and loads its info before the GameData calls that follow it.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveFileTests
{
    static void SelectLogo(int level, int logo)
    {
        LevelLoader.instance.quizType = QUIZ_TYPE.LOGO_QUIZ;
        LevelLoader.instance.level = level;
        LevelLoader.instance.logo = logo;
        LevelLoader.instance.LoadLogoInfo(0);
    }

    [Fact]
    public void WhatIsSavedReadsBackAfterANewStart()
    {
        Game.Start();
        // Game.Start alone has already written the save file.
        Assert.True(File.Exists(Path.Combine(Game.DataFolder, "data.dat")));
        SelectLogo(1, 2);
        GameData.instance.CheckVersion();
        GameData.instance.SetHint(7);
        // One '|'-separated entry per slot, "0" for an empty one; this string has seven entries
        // and its last is locked with "x".
        GameData.instance.SetLogoLetters("1_1_2", "3|0|0|0|0|0|1x");
        GameData.instance.SetLogoStatus("1_1_2", Language.statusOpen);
        // Read before the restart so the restored suggestions can be compared with them.
        string suggestions = GameData.instance.GetLogoSuggestionLetters("1_1_2");

        Game.Start(Game.DataFolder);

        Assert.Equal(7, GameData.instance.GetHint());
        Assert.Equal(Language.statusOpen, GameData.instance.GetLogoStatus("1_1_2", 2));
        Assert.Equal("3|0|0|0|0|0|1x", GameData.instance.GetLogoLetters("1_1_2"));
        Assert.Equal(suggestions, GameData.instance.GetLogoSuggestionLetters("1_1_2"));
    }

    [Fact]
    public void ASaveFileHoldingAnythingButAStringIsRefused()
    {
        string folder = Directory.CreateTempSubdirectory("quiz").FullName;
        using (FileStream file = File.Create(Path.Combine(folder, "data.dat")))
        {
#pragma warning disable SYSLIB0011
            // A serialized list of strings, not a string, although it holds JSON with 99 hints.
            new BinaryFormatter().Serialize(file, new List<string> { "{\"Hint\":99,\"Logos\":[]}" });
#pragma warning restore SYSLIB0011
        }

        Assert.Throws<SerializationException>(() => Game.Start(folder));
        // Startup throws before anything from the file is loaded, so GetHint gives -1 rather than
        // 99 or the usual 10.
        Assert.Equal(-1, GameData.instance.GetHint());
    }

    [Fact]
    public void ANewerLogoVersionGeneratesTheLettersAgain()
    {
        Game.Start();
        SelectLogo(1, 1);
        GameData.instance.CheckVersion();
        GameData.instance.SetLogoLetters("1_1_1", "2|0|0|0|0|0");

        // The same version again keeps the saved letters.
        GameData.instance.CheckVersion();
        Assert.Equal("2|0|0|0|0|0", GameData.instance.GetLogoLetters("1_1_1"));

        // Raising the version to 2 makes CheckVersion empty every slot, record version 2 and make
        // 10 suggestions for the logo anew.
        LevelLoader.instance.version = 2;
        GameData.instance.CheckVersion();
        Assert.Equal("0|0|0|0|0|0", GameData.instance.GetLogoLetters("1_1_1"));
        Assert.Equal(2, GameData.instance.GetLogoDataVersion("1_1_1"));
        Assert.Equal(10, GameData.instance.GetListLogoSuggestionLetters("1_1_1").Count);
    }
}
