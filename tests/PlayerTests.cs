// What the game does as a player reaches it: the example's scenes driven by typed commands, checked
// by what "show" prints or by the saved progress.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the program as a player would: Player.Start and typed commands move between the splash,
/// home, level selection and level scenes. The tests then read the printed scene, HUD and message
/// texts, or the saved progress in GameData. Several tests open a level scene by index through
/// Engine.Open instead of the menus. The helpers read a slot's lock icon or fetch a component by
/// object name.
/// </summary>
public class PlayerTests : GameTest
{
    /// <summary>Opens level N after the splash, where the route to it doesn't matter.</summary>
    static void OpenLevel(int level)
    {
        // The scene index is the level number offset by GameData.FirstLevelIndex, and one frame
        // runs after the scene is opened.
        StartAtHome();
        Engine.Open(level + GameData.FirstLevelIndex);
        Engine.Frame();
    }

    /// <summary>The lock icon a slot shows, or null when the slot's level is open.</summary>
    static string Icon(string slot)
    {
        // Among the slot's UI2DSprite children, only an object named Icon counts; a slot without
        // one gives null, and otherwise the name of its sprite is returned, such as Unlock or
        // Locked.
        GameObject icon = Player.Find(slot).GetComponentsInChildren<UI2DSprite>().Select(s => s.gameObject).FirstOrDefault(go => go.name == "Icon");
        return icon == null ? null : icon.GetComponent<UI2DSprite>().sprite2D.name;
    }

    static T Find<T>(string name) where T : Component
    {
        return Player.Find(name).GetComponent<T>();
    }

    [Fact]
    public void TheSplashOpensHomeWhosePlayOpensLevelSelection()
    {
        Player.Start();
        // Without a wait the splash is still open; two seconds on, home is open.
        Assert.Contains("Scene 0: Splash", Show());
        Run("wait 2");
        Assert.Contains("Scene 1: Home", Show());

        Run("click Play");
        Assert.Contains("Scene 2: Level Selection", Show());
        // A fresh install shows slot 1 open, slot 2 ready to unlock and slot 3 locked.
        Assert.Null(Icon("Slot 1"));
        Assert.Equal("Unlock", Icon("Slot 2"));
        Assert.Equal("Locked", Icon("Slot 3"));
        Run("click Home");
        Assert.Contains("Scene 1: Home", Show());
    }

    [Fact]
    public void WinningALevelUnlocksTheNextSlotAndNextOpensIt()
    {
        StartAtHome();
        // The first click on Level 2 unlocks its slot, the second opens the level, and the tap
        // starts it.
        Run("click Play", "click Level 2", "click Level 2", "tap");
        string hud = Show();
        // Level 2 gives three moves: the slider is full, and the count is split into a tens digit
        // and a units digit.
        Assert.Contains("Moves slider 1.00", hud);
        Assert.Contains("Bar Foreground [3 Move Bar]", hud);
        Assert.Contains("Moves Left\n        Tens [0]\n        Units [3]", hud);
        Assert.Contains("Target Green [Green Tile]", hud);
        Assert.DoesNotContain("Target Red", hud);
        Run("swipe Tile 0,0 right");
        // One move of three spent leaves 2/3 of the slider, shown as 0.67, and two in the units
        // digit.
        Assert.Contains("Moves slider 0.67", Show());
        Assert.Contains("Moves Left\n        Tens [0]\n        Units [2]", Show());

        // Two more swipes win the level; slot 2 then holds level 3 and shows no icon, and slot 3
        // shows Unlock.
        Run("swipe Tile 0,1 right", "swipe Tile 0,1 down", "wait 2");
        Assert.Contains("Game Over Text \"Unlocked New\"", Show());
        Assert.True(Data.IsLevelOpen(2));
        Assert.Equal(3, Data.GetLevelAtIndex(2));
        Assert.Null(Icon("Slot 2"));
        Assert.Equal("Unlock", Icon("Slot 3"));

        // Next opens scene 5, which is level 3.
        Run("click Next");
        Assert.Contains("Scene 5: Level 3", Show());
    }

    [Fact]
    public void ALevelIsLostByMovesByTimeOrAStuckBoardAndGameOverRestartsOrOpensALevel()
    {
        OpenLevel(2);
        // Three swipes use up level 2's three moves without a win, and the game-over screen offers
        // the Solution button.
        Run("tap", "swipe Tile 0,0 right", "swipe Tile 0,1 left", "swipe Tile 0,0 right");
        Assert.Contains("Game Over Text \"No  More  Moves\"", Show());
        Assert.Contains("Solution (button)", Show());

        // Scene 5 is level 3, whose timer starts at 9 seconds, so a wait of 11 runs it out.
        Engine.Open(5);
        Engine.Frame();
        Run("tap", "wait 11");
        Assert.Contains("Game Over Text \"Time  Out\"", Show());

        // After Restart, a single swipe already leads to No More Moves.
        Run("click Restart", "tap", "swipe Tile 2,0 up");
        Assert.Contains("Game Over Text \"No  More  Moves\"", Show());
        // Level 1 on the game-over screen opens scene 3.
        Run("click Level 1");
        Assert.Contains("Scene 3: Level 1", Show());
    }

    [Fact]
    public void PauseResumesTheBoardRestartsTheLevelOrGoesHome()
    {
        OpenLevel(2);
        Run("tap", "swipe Tile 0,0 right", "click Pause");
        Assert.Contains("Pause Screen", Show());
        // While paused the board is hidden, and Resume brings back the painted tile.
        Assert.DoesNotContain("Tile 0,1", Show());
        Run("click Resume");
        Assert.Contains("Tile 0,1: Green, 2 pips", Show());

        // Restart needs a new tap, and the board comes back unpainted, with 0,0 holding its three
        // pips.
        Run("click Pause", "click Restart");
        Assert.Contains("Touch To Start", Show());
        Run("tap");
        Assert.Contains("Tile 0,0: Green, 3 pips", Show());

        Run("click Pause", "click Home");
        Assert.Contains("Scene 1: Home", Show());
    }

    [Fact]
    public void ASolutionSpendsOneAndEachTapReplaysAStepToTheEnd()
    {
        OpenLevel(3);
        // Opening the solution spends the one free solution, and the bottom panel dims to half.
        Run("tap", "click Pause", "click Solution");
        Assert.Equal(0, Data.GetCurrentLevelSolutionsCount());
        Assert.Contains("Bottom Panel alpha 0.50", Show());
        // Each tap replays one solution step, and two steps win level 3.
        Run("tap");
        Assert.Contains("Tile 2,1: Green, 0 pips", Show());
        Run("tap");
        Assert.Contains("Game Over Text \"Unlocked New\"", Show());
    }

    [Fact]
    public void LevelSelectionSaysLockedOrDeadEnd()
    {
        // The pref is set before start so that slot 4 holds level 73, which shows Dead End instead
        // of an unlock icon.
        PlayerPrefs.SetInt("LockedLevel_4", 73);
        StartAtHome();
        Run("click Play");
        Assert.Equal("Dead End", Icon("Slot 4"));
        // Level 3 sits in a locked slot and gives the locked message, while level 73 gives the
        // dead-end one.
        Run("click Level 3");
        Assert.Contains("Message Text \"Sorry,  It's  Locked\"", Show());
        Run("click Ok", "click Level 73");
        Assert.Contains("Message Text \"Dead  End\"", Show());
    }

    [Fact]
    public void TheBannerShowsInALevelOnlyAndHidesWhileAnInterstitialCoversIt()
    {
        Settings(offline: false, noAds: "video");
        StartAtHome();
        Run("click Play", "click Level 2");
        // The ad on the first click opened slot 2.
        Assert.Equal(2, Data.GetIndexForOpenedLevel());

        // With no solution left, Solution opens the options where Watch Ad is offered.
        Data.DecrementSolutionCount();
        Run("click Level 2", "tap");
        Assert.Contains("Banner ad: shown", Show());
        Run("click Pause", "click Solution");
        Player.Click("Watch Ad");
        // At 0.06 seconds into the ad the banner is hidden; a second later it is back and the
        // solution has been credited.
        Engine.Run(0.06f);
        Assert.Contains("Banner ad: hidden", Show());
        Run("wait 1");
        Assert.Contains("Banner ad: shown", Show());
        Assert.Equal(1, Data.GetCurrentLevelSolutionsCount());

        // The banner hides at home and on level selection, and shows in a level scene.
        Run("click Home");
        Assert.Contains("Banner ad: hidden", Show());
        Engine.Open(4);
        Run("wait 1");
        Assert.Contains("Banner ad: shown", Show());
        Engine.Open(2);
        Run("wait 1");
        Assert.Contains("Scene 2: Level Selection", Show());
        Assert.Contains("Banner ad: hidden", Show());
    }

    [Fact]
    public void TheDeveloperPanelsPlayALevelResetProgressAndUpgrade()
    {
        StartAtHome();
        Run("slide Dev Level Slider 5");
        Assert.Contains("Dev Target Level \"Target Level  : 5\"", Show());
        Run("click Dev Play");
        Assert.Contains("Scene 4: Level 2", Show());

        Run("click Dev");
        // Each action clicks Dev first to open the panel.
        Assert.Contains("Dev Current Level \"Current  : 2\"", Show());
        Run("click Dev Upgrade");
        Assert.True(Data.IsInventry(InventryType.Upgrade));
        // Reset clears the upgrade and brings the opened index back to 1, and Dead End puts level
        // 72 in slot 4.
        Run("click Dev", "click Dev Reset");
        Assert.False(Data.IsInventry(InventryType.Upgrade));
        Assert.Equal(1, Data.GetIndexForOpenedLevel());
        Run("click Dev", "click Dev Dead End");
        Assert.Equal(72, Data.GetLevelAtIndex(4));
        Run("click Dev", "click Dev Close");
        Assert.DoesNotContain("Dev Panel", Show());

        Run("click Dev", "click Dev Next");
        Assert.Contains("Scene 5: Level 3", Show());
        Run("click Dev", "slide Dev Level Slider 0.03");
        Assert.Contains("Dev Target Level \"Target : 2\"", Show());
        Run("click Dev Play");
        Assert.Contains("Scene 4: Level 2", Show());
    }

    [Fact]
    public void LayoutHelpersFitTheScreenAndBoardAtSceneStart()
    {
        OpenLevel(3);
        string scene = Show();
        // As an orthographic size is half the view's height, the top overlay and a TopCenter
        // object sit at y 6.4 and the bottom overlay at -6.4.
        Assert.Contains("Main Camera camera size 6.40", scene);
        Assert.Contains("Board Camera camera size 0.35", scene);
        Assert.Equal(new Vector3(2f, -1.25f, 1f), Player.Find("Overlay Top").transform.localScale);
        Assert.Equal(6.4f, Player.Find("Overlay Top").transform.position.y, 3);
        Assert.Equal(-6.4f, Player.Find("Overlay Bottom").transform.position.y, 3);
        ObjectAlignment pinned = new GameObject("Pinned").AddComponent<ObjectAlignment>();
        pinned.Allignment = Assets.Scripts.Common.Allignment.TopCenter;
        pinned.YOffset = Assets.Scripts.Common.Offset.InPixel;
        // A frame lets the new ObjectAlignment place its object.
        Engine.Frame();
        Assert.Equal(0f, pinned.transform.position.x, 3);
        Assert.Equal(6.4f, pinned.transform.position.y, 3);
        Assert.Equal(255, ((BgSettings)Object.FindObjectOfType(typeof(BgSettings))).LayOutTop.height);

        // The layout background follows each call: it is hidden through a sent message, then shown
        // again after a second, direct hide.
        Run("send Background HideLayoutBG");
        Assert.Contains("Overlay Background", Show());
        Assert.DoesNotContain("Layout Background", Show());
        Find<BgSettings>("Background").HideLayoutBG();
        Run("send Background ShowLayoutBG");
        Assert.Contains("Layout Background", Show());
        // Hide leaves the fade panel at alpha 0.20; after a second, direct Hide, ShowWithOutDelay
        // removes the alpha line.
        Run("send Fade Panel Hide");
        Assert.Contains("Fade Panel alpha 0.20", Show());
        Find<UISpriteTweenAlpha>("Fade Panel").Hide();
        Run("send Fade Panel ShowWithOutDelay");
        Assert.DoesNotContain("Fade Panel alpha", Show());

        // Scene 3 is level 1: its connector is 275 high, and the backdrop fades from 0 to 0.3 only
        // once the tap starts the level.
        Engine.Open(3);
        Run("wait 1");
        Assert.Equal(275, Find<UI2DSprite>("Connector").height);
        Material backdrop = Find<SpriteRenderer>("Backdrop").sharedMaterial;
        Assert.Equal(0f, backdrop.color.a, 2);
        Run("tap", "wait 1");
        Assert.Equal(0.3f, backdrop.color.a, 1);
    }

    [Fact]
    public void TheExampleMenusLogAnAppEventAndGetAnAppLink()
    {
        // The app link comes from GAME_APP_LINK, which the next test's constructor clears again.
        System.Environment.SetEnvironmentVariable("GAME_APP_LINK", "https://example.com/level/2");
        Player.Start("menus");
        Run("click Log FB App Event", "click Get App Link");
        string menus = Show();
        Assert.Contains("status: Logged FB.AppEvent", menus);
        Assert.Contains("status: Success; response: Success Response: {\"url\":\"https://example.com/level/2\"}", menus);

        // Going offline makes the deferred app link fetch fail with a no-network error.
        Settings(offline: true, noAds: null);
        Run("click Fetch Deferred App Link");
        Assert.Contains("status: Error; response: Error Response: The deferred app link could not be fetched: no network.", Show());
    }
}
