// Shared start of every test: a fresh engine, its own PlayerPrefs file, default settings and
// stand-in answers, and the player's typed commands; no script may have thrown by the end.
using System;
using System.IO;
using Facebook.Unity;
using Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_PREFS", PrefsFile);
        File.Delete(PrefsFile);
        Settings(offline: false, noAds: null);
        Environment.SetEnvironmentVariable("GAME_APP_LINK", null);
        FB.TestLoginOutcome = FB.TestOutcome.Success;
        FB.TestShareOutcome = FB.TestOutcome.Success;
        FB.LogOut();
        AppStore.TestAnswer = PurchaseState.Failed;
        Engine.Reset();
    }

    protected static void Settings(bool offline, string noAds)
    {
        Environment.SetEnvironmentVariable("GAME_OFFLINE", offline ? "1" : null);
        Environment.SetEnvironmentVariable("GAME_NO_ADS", noAds);
    }

    /// <summary>Starts the program at the splash and waits until home is open.</summary>
    protected static void StartAtHome()
    {
        Player.Start();
        Run("wait 2");
    }

    /// <summary>Runs typed commands as the program does; returns what the last one printed.</summary>
    protected static string Run(params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output = Player.Run(line);
        return output;
    }

    protected static string Show()
    {
        return Player.Show();
    }

    protected static GameData Data
    {
        get { return Singleton<GameData>.Instance; }
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        Engine.Reset();
    }
}
