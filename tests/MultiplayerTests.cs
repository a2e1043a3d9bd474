// The Multiplayer scene: a fake match, the clock, a real room through the listener's callbacks as
// Play Games calls them, and invitations.
using System;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
    // Main → Multiplayer, signed in, then Quick Match.
    static void QuickMatch(bool fake = true)
    {
        Game.Start();
        // False leaves the room to the listener callbacks the test calls itself, as in the
        // real-room tests below.
        Configure.instance.fakeMultiplayer = fake;
        Game.Tap("Multiplayer");
        Game.Tap("Sign In");
        Game.Tap("Quick Match");
        // Only the first line is compared, since the waiting text can hold more lines.
        Assert.Equal("Waiting for opponent", Game.Text("Waiting Text").Split('\n')[0]);
    }

    // Runs frames until the condition holds, for at most the given seconds.
    static void Until(Func<bool> done, float seconds = 10f)
    {
        // t grows by 0.1 each frame and the assert fails once it reaches the limit while done is
        // still false, so the default allows about 100 frames.
        for (float t = 0f; !done(); t += 0.1f)
        {
            Assert.True(t < seconds, "timed out");
            Host.Frame();
        }
    }

    static bool LogoShown()
    {
        return Game.Shown("Suggestion Letters");
    }

    static string Answer()
    {
        // Joins the one-character entries of logoTexts for the current logo; longer entries are
        // left out.
        return string.Concat(LevelLoader.instance.logoTexts.Where(t => t.Length == 1));
    }

    static int Number(string name)
    {
        return int.Parse(Game.Text(name));
    }

    [Fact]
    public void FakeMatchIsPlayedToItsResultWithTheHintBonus()
    {
        QuickMatch();
        Game.Wait(4.5f);
        // 4.5 s after Quick Match no logo is on screen yet.
        Assert.False(LogoShown());
        for (int logo = 1; logo <= Configure.multiplayerLogoPerGame; logo++)
        {
            Until(LogoShown);
            Assert.Equal(logo + "/5", Game.Text("Logo Count"));
            Game.Spell(Answer());
            Assert.Equal(logo, Number("Player Score"));
        }
        Until(() => Game.Shown("Result"));

        int opponent = Number("Opponent Score");
        // The fake opponent's score stays within 0 to 3 here, so the player always wins with 5.
        Assert.InRange(opponent, 0, 3);
        Assert.Equal(5, Number("Player Score"));
        // Three for the win plus the player's lead: an opponent with 2 gives 3 + 3 = 6, and the
        // hint count becomes 10 + 6 = 16.
        int bonus = 3 + (5 - opponent);
        Assert.Equal("You Win!", Game.Text("Result Text"));
        Assert.Equal("Hint bonus: " + bonus, Game.Text("Hint Bonus Text"));
        Assert.Equal(10 + bonus, Number("Hint Number"));
        Assert.Equal(10 + bonus, GameData.instance.GetHint());
        Assert.True(Game.Shown("Quick Match"));
    }

    [Fact]
    public void TheClockTurnsALogoWrong()
    {
        QuickMatch();
        Until(LogoShown);
        Assert.Equal("Ready!", Game.Text("Playing Message"));
        Game.Wait(1.5f);
        // 1.5 s after Ready! the clock shows 29; 28.6 s more, 30.1 s in all, runs it out, so the
        // logo counts wrong and the score stays 0.
        Assert.Equal("29", Game.Text("Playing Message"));

        Game.Wait(28.6f);
        Assert.False(LogoShown());
        Assert.Equal("Wrong Answer", Game.Text("Point Plus"));
        Assert.Equal("Waiting for opponent", Game.Text("Playing Message"));
        Assert.Equal(0, Number("Player Score"));
        Until(() => Game.Text("Logo Count") == "2/5");
    }

    [Fact]
    public void ARealRoomPlaysThroughTheListener()
    {
        QuickMatch(false);
        MultiplayerListener listener = MultiplayerListener.Instance;
        Assert.NotNull(listener);

        // Short and unknown packets change nothing; with no fake opponent the wait goes on.
        listener.OnRealTimeMessageReceived(true, "p_other", new byte[] { (byte)'U' });
        listener.OnRealTimeMessageReceived(true, "p_other", new byte[] { (byte)'S', 1, 1 });
        listener.OnRealTimeMessageReceived(true, "p_other", new byte[] { (byte)'X', 1 });
        // -1 and 0 are the values before any valid packet, so none of the three above was taken.
        Assert.Equal(-1, listener.OpponentAnswer);
        Assert.Equal(0, listener.Level);
        Game.Wait(6f);
        // Six seconds with no fake opponent and no room connection still leave the waiting panel.
        Assert.True(Game.Shown("Waiting Panel"));

        // Connected first: this player picks the logo and sends it.
        listener.OnRoomConnected(true);
        Until(LogoShown);
        // Connecting first makes this player pick the logo, sent as 5 bytes, the same size as the
        // 'S' packet the opponent sends next.
        Assert.Contains("Play Games: sent 5 bytes to nobody", Host.Lines);
        string answer = Answer();
        listener.OnRealTimeMessageReceived(true, "p_other", new byte[] { (byte)'S', 1, 1, 2, 3 });
        Game.Wait(0.2f);
        // An 'S' packet arriving after this player has picked does not change the logo.
        Assert.Equal(answer, Answer());

        // The answer is sent, then the opponent's awaited.
        Game.Spell(answer);
        // The answer goes out as 2 bytes, the size of the 'U' packet received below.
        Assert.Contains("Play Games: sent 2 bytes to nobody", Host.Lines);
        Game.Wait(3f);
        // Three seconds on the count is still 1/5: the next logo waits for the opponent's answer.
        Assert.Equal("1/5", Game.Text("Logo Count"));
        listener.OnRealTimeMessageReceived(true, "p_other", new byte[] { (byte)'U', 1 });
        Until(() => Game.Text("Logo Count") == "2/5");
        // The 'U' packet with 1 counted as a right answer for the opponent, giving it 1 point.
        Assert.Equal(1, Number("Opponent Score"));

        // The opponent finishes: its answer missing counts wrong and the match ends.
        Until(LogoShown);
        Game.Spell(Answer());
        listener.OnRealTimeMessageReceived(true, "p_other", new byte[] { (byte)'F' });
        Assert.Equal(MultiplayerListener.GameState.Finished, listener.State);
        Until(() => Game.Shown("Result"));
        Assert.Equal("You Win!", Game.Text("Result Text"));
        // Both logos right for the player against 1 for the opponent: 3 + (2 − 1) = 4.
        Assert.Equal("Hint bonus: 4", Game.Text("Hint Bonus Text"));
        // The listener instance is gone once the match has finished.
        Assert.Null(MultiplayerListener.Instance);
    }

    [Fact]
    public void AnOpponentLeavingAbortsTheMatch()
    {
        QuickMatch(false);
        MultiplayerListener listener = MultiplayerListener.Instance;
        listener.OnRoomConnected(true);
        Until(LogoShown);

        // The only opponent leaves while a logo is on screen.
        listener.OnPeersDisconnected(new string[] { "p_other" });
        Game.Wait(0.2f);
        Assert.False(LogoShown());
        Assert.True(Game.Shown("Quick Match"));
        // The match ends at once: logo hidden, Quick Match back, and the aborted message shown.
        Assert.Equal(MultiplayerSceneController.textAborted, Game.Text("Message Text"));
        Assert.Null(MultiplayerListener.Instance);
    }

    [Fact]
    public void AnInvitationIsAccepted()
    {
        Game.Start();
        Game.Tap("Multiplayer");
        // An invitation with no inviter is shown as coming from "Someone".
        PlayGamesPlatform.Instance.ReceiveInvitation(new Invitation("inv-0", null), false);
        Assert.Equal("Someone is challenging you to a quiz.", Game.Text("Invitation Text"));
        Game.Tap("Decline");
        Assert.False(Game.Shown("Invitation Panel"));

        PlayGamesPlatform.Instance.ReceiveInvitation(new Invitation("inv-1", new Participant("p_ann", "Ann")), false);
        Assert.Equal("Ann is challenging you to a quiz.", Game.Text("Invitation Text"));
        Game.Tap("Accept");
        // Accepting is passed on to Play Games, a listener is made and the waiting panel shown,
        // all in the same tap.
        Assert.Contains(Host.Lines, l => l.Contains("accepting invitation inv-1"));
        Assert.NotNull(MultiplayerListener.Instance);
        Assert.True(Game.Shown("Waiting Panel"));
        Assert.False(Game.Shown("Invitation Panel"));
    }
}
