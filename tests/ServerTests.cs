/*
 * Runs the registration and player-name scripts against a local HTTP server and steps frames
 * through the test host until the replies arrive. The fixture starts the server once for the test
 * class and points the process's http_proxy at it, so the scripts' requests reach it. The tests
 * type into fields and press buttons by clicking the centre of each label. Register resets the
 * host before it builds the start level, so each registration starts from a fresh screen.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

// The game server stand-in on loopback; the scripts' own addresses reach it through http_proxy.
public sealed class GameServerOnLoopback : IDisposable
{
    /// <summary>
    /// Port 0 lets the operating system pick a free port, and the constructor reads the chosen
    /// address back from Urls.
    /// </summary>
    readonly WebApplication server = GameServer.Start(0);

    public GameServerOnLoopback()
    {
        Environment.SetEnvironmentVariable("http_proxy", server.Urls.First());
        // Both spellings of no_proxy are cleared so that an inherited exclusion list cannot send
        // requests around the proxy.
        Environment.SetEnvironmentVariable("no_proxy", null);
        Environment.SetEnvironmentVariable("NO_PROXY", null);
    }

    public void Dispose() { server.StopAsync().Wait(); }
}

// Nick registration, and the player name's upload and fetch, through the scripts' own fields and buttons.
public class ServerTests : Play, IClassFixture<GameServerOnLoopback>
{
    // Runs frames in real time until the condition holds (the replies come over HTTP).
    static void Until(Func<bool> condition)
    {
        // The loop is capped at 1000 passes, about five seconds of sleeping plus frame time. A
        // reply that never comes then makes the next assertion fail instead of hanging the test.
        for (int i = 0; i < 1000 && !condition(); i++)
        {
            Host.Frame();
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Sets the pointer at the label's centre and the text to type, then runs one frame so the
    /// script reads both in that frame.
    /// </summary>
    static void Click(string text, string typed = null)
    {
        Host.click = Host.CentreOf(text);
        Host.typed = typed;
        Host.Frame();
    }

    static Levels.Start Register(string nick)
    {
        Host.Reset();
        var level = new Levels.Start();
        Host.Frame();
        Click("Insert Nick", nick);
        Click("Save");
        // stringcontroll stays null until the server's reply is handled, so waiting on it tells
        // the test that registration has finished.
        Until(() => level.register.stringcontroll != null);
        return level;
    }

    [Fact]
    public void ANewNickIsStoredAndShowsTheMenuTheSameNickAgainIsRefused()
    {
        // The 22-character nick is expected to come back stored as its first 15 characters, "a
        // nick of twent".
        var level = Register("a nick of twenty chars");
        Assert.Equal("OK", level.register.stringcontroll);
        Assert.Contains(Host.screen, s => s.text == "OK");
        // Right after the reply the pref is not written yet; the test expects it only once 2.1
        // seconds have passed.
        Assert.False(PlayerPrefs.HasKey("PlayerNick404"));
        Wait(2.1f);
        Assert.Equal("a nick of twent", PlayerPrefs.GetString("PlayerNick404"));
        Assert.True(level.menu.active);
        // Registering the already stored 15-character nick checks that the server refuses a
        // duplicate.
        level = Register("a nick of twent");
        Assert.Equal("Nick already taken", level.register.stringcontroll);
        Wait(2.1f);
        Assert.False(PlayerPrefs.HasKey("PlayerNick404"));
        Assert.False(level.menu.active);
        Assert.NotNull(Shown("Register your Nick"));
    }

    [Fact]
    public void NoThanksShowsTheMenuAndHidesTheWindow()
    {
        var level = new Levels.Start();
        Host.Frame();
        Assert.False(level.menu.active);
        Click("No Thanks");
        Assert.True(level.menu.active);
        Assert.False(level.register.gameObject.active);
        Host.Frame();
        Assert.Null(Shown("Register your Nick"));
    }

    [Fact]
    public void SavedPlayerNameIsUploadedAndFetchedBack()
    {
        var player = new GameObject("player").AddComponent<SetPlayer>();
        Host.Frame();
        Click("Inserisci Nick", "ann");
        Click("Salva");
        Assert.Equal("ann", PlayerPrefs.GetString("player"));
        Click("Update");
        int tries = 0;
        Until(() =>
        {
            // Every 20th pass clicks "prendi" again, so the fetch repeats until the uploaded name
            // comes back.
            if (tries++ % 20 == 0) Host.click = Host.CentreOf("prendi");
            return player.FetchedText.Contains("ann");
        });
        Assert.Equal("ann", player.FetchedText);
        // The x of 225 pins where the fetched name is drawn on screen.
        Assert.Contains(Host.screen, s => s.text == "ann" && s.rect.x == 225);
    }
}
