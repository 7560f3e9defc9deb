// The board's rules on the example's small boards: swipes typed as a player types them, or the
// board called as the game's scene and tutorial controllers call it.
using System.Collections.Generic;
using System.Linq;
using Puralax.TileColour;
using UnityEngine;
using Xunit;

/// <summary>
/// Opens level scenes after the splash and plays them, either by typed swipes or by direct calls on
/// TileController, LevelDataHelper, Timer and TutorialController. The tests then check tile
/// colours, pip counts, the move count and the order of completion events. The outcomes list
/// gathers each LevelComplete scenario and each finished movement for the whole test, so later
/// asserts see every event since the first Open.
/// </summary>
public class BoardTests : GameTest
{
    /// <summary>
    /// Set by Open, or directly by the tutorial test; it is null before the first Open, which tells
    /// Open to start the program.
    /// </summary>
    TileController tiles;
    readonly List<string> outcomes = new List<string>();

    /// <summary>Opens level N after the splash, records how each swipe ends and, unless told not to, touches to start.</summary>
    void Open(int level, bool start = true)
    {
        if (tiles == null) StartAtHome();
        Engine.Open(level + GameData.FirstLevelIndex);
        Engine.Frame();
        tiles = (TileController)Object.FindObjectOfType(typeof(TileController));
        // Handlers are added on every Open and never removed, so outcomes keeps the events of
        // every level opened in one test.
        tiles.LevelComplete += (s, e) => outcomes.Add(e.Scenario.ToString());
        tiles.TileMovementComplete += (s, e) => outcomes.Add("Moved");
        if (start) Run("tap");
    }

    Tile Cell(string rowCol)
    {
        // First throws when no tile carries the name, which fails the test.
        return tiles.TileList.First(t => t.name == "Tile " + rowCol);
    }

    string Cells()
    {
        // A snapshot of the board, with each tile's colour followed by its LinkCount, such as
        // "Green3"; comparing two snapshots compares whole boards.
        return string.Join(" ", tiles.TileList.Select(t => t.TileColour + "" + t.LinkCount));
    }

    static int Moves
    {
        // The live move count, read from the LevelDataHelper singleton.
        get { return Singleton<LevelDataHelper>.Instance.CurrentMoveCount; }
    }

    [Fact]
    public void APaintSpreadsByDistanceToJoinedTilesOnlyAndSpendsOnePip()
    {
        Open(3);
        Player.Swipe("Tile 0,0", "right");
        // Stops halfway through the first tile tween: the neighbour at 0,1 is already Yellow while
        // 1,1, one step further, is still Green, so the paint spreads by distance.
        Engine.Run(TileController.InitalDelay + TileController.TileTweenFirst / 2);
        Assert.Equal(TileColour.Yellow, Cell("0,1").TileColour);
        Assert.Equal(TileColour.Green, Cell("1,1").TileColour);

        // After the tweens end, 1,1 is Yellow too, 2,0 keeps its Green, and the swiped tile has
        // spent its one pip; one Moved event and one move are recorded.
        string board = Run("wait 1", "show");
        Assert.Contains("Tile 0,0: Yellow, 0 pips", board);
        Assert.Contains("Tile 1,1: Yellow, 0 pips", board);
        Assert.Contains("Tile 2,0: Green, 1 pip", board);
        Assert.Equal(new[] { "Moved" }, outcomes);
        Assert.Equal(1, Moves);
    }

    [Fact]
    public void ASwipeIsRefusedWithoutPipsOntoTheSameColourOrOffTheBoard()
    {
        Open(3);
        string start = Cells();
        // Each of the three swipes must be refused, so the snapshot, the events and the move count
        // stay as they were.
        Run("swipe Tile 0,1 left", "swipe Tile 0,0 down", "swipe Tile 0,0 up");
        Assert.Equal(start, Cells());
        Assert.Empty(outcomes);
        Assert.Equal(0, Moves);
    }

    [Fact]
    public void BackTrackUndoesAPaintThenAMoveAndResetPutsTheLevelBack()
    {
        Open(2);
        string start = Cells();
        Run("swipe Tile 0,0 right");
        string moved = Cells();
        Assert.Contains("Tile 0,0: Blank, 0 pips", Show());
        Assert.Contains("Tile 0,1: Green, 2 pips", Show());

        Run("swipe Tile 0,1 right");
        Assert.Contains("Tile 1,2: Green, 0 pips", Show());
        // The first Back undoes the paint and the second undoes the move; after that Back is
        // disabled and the moves slider is full again.
        Run("click Back");
        Assert.Equal(moved, Cells());
        Run("click Back");
        Assert.Equal(start, Cells());
        Assert.Contains("Back (button, disabled)", Show());
        Assert.Contains("Moves slider 1.00", Show());

        Run("swipe Tile 0,0 right", "swipe Tile 0,1 down");
        Player.Swipe("Tile 0,1", "right");
        Assert.Equal(3, Moves);
        // Both resets are called directly, the move count first and then the tiles.
        Singleton<LevelDataHelper>.Instance.ResetCurrentMovement();
        tiles.ResetTile();
        Run("wait 1");
        Assert.Equal(start, Cells());
        // There are four Moved events for five swipes: the last swipe, made by Player.Swipe, had
        // no frames run before the reset.
        Assert.Equal(new[] { "Moved", "Moved", "Moved", "Moved" }, outcomes);
    }

    [Fact]
    public void TheSolutionReplayedStepByStepWinsTheLevel()
    {
        // Without the tap the board isn't started; each solution step is replayed and given a
        // second to finish.
        Open(2, start: false);
        for (int step = 0; step < tiles.GetMinMovementCount(); step++)
        {
            tiles.PlaySolutionAtIndex(step);
            Run("wait 1");
        }
        // Two moves and then the win, with every tile ending Green or Blank.
        Assert.Equal(new[] { "Moved", "Moved", "LevelSuccess" }, outcomes);
        Assert.All(tiles.TileList, t => Assert.Contains(t.TileColour, new[] { TileColour.Green, TileColour.Blank }));
    }

    [Fact]
    public void TheTimerRunsOutOnceAndNotWhilePaused()
    {
        Open(3);
        Timer timer = (Timer)Object.FindObjectOfType(typeof(Timer));
        int expired = 0;
        timer.TimerComplete += (s, e) => expired++;
        Run("wait 3");
        // After 3 seconds, 6 remain, so level 3 starts with 9.
        Assert.Contains("Seconds Left \"6\"", Show());

        // While paused, 20 more seconds change neither the count shown nor the expiry.
        timer.PauseTimer();
        Run("wait 20");
        Assert.Equal(0, expired);
        Assert.Contains("Seconds Left \"6\"", Show());

        timer.ResumeTimer();
        // Frames run until the timer fires, capped at 500 frames so that a timer which never fires
        // ends in a failed assert rather than a hang.
        for (int frame = 0; expired == 0 && frame < 500; frame++) Engine.Frame();
        // A resume after the timer has run out must not give it a second expiry.
        timer.ResumeTimer();
        Run("wait 1");
        Assert.Equal(1, expired);
    }

    [Fact]
    public void TheTutorialStepsThroughItsPanelsAndGuidedSwipesToTheGameOverScreen()
    {
        StartAtHome();
        Run("click Play", "click Level 1");
        tiles = (TileController)Object.FindObjectOfType(typeof(TileController));
        TutorialController tutorial = (TutorialController)Object.FindObjectOfType(typeof(TutorialController));
        int completed = 0;
        tutorial.TutorialComplete += (s, e) => completed++;
        ((SpriteTweenAlpha)Object.FindObjectOfType(typeof(SpriteTweenAlpha))).SpriteList[1] = null;
        // With the second entry of the sprite list set to null just above, the tutorial must still
        // run through; Dispose fails the test if any script threw.
        Assert.Contains("Tutorial Info 1", Show());
        // Each tap moves on to the next info panel; after the third, the direction arrow shows and
        // the tile to swipe onto pulses.
        Run("tap");
        Assert.Contains("Tutorial Info 2", Show());
        Assert.DoesNotContain("Tutorial Info 1", Show());
        Run("tap");
        Assert.Contains("Tutorial Info 3", Show());
        Run("tap", "wait 1");
        Assert.Contains("Direction Indicator", Show());
        Assert.True(Cell("1,0").GetComponent<TweenScale>().enabled);

        Run("swipe Tile 0,0 down");
        Assert.Contains("Tile 1,0: Blue, 1 pip", Show());
        Run("swipe Tile 1,0 right");
        Assert.Contains("Tile 1,1: Blue, 0 pips", Show());
        DirectionIndicator arrow = Player.Find("Direction Indicator").GetComponent<DirectionIndicator>();
        // The arrow points down for the next guided swipe, and showing it pointing down again
        // still leaves -90, so the angle is set rather than added.
        Assert.Equal(-90f, arrow.transform.eulerAngles.z);
        arrow.ShowDirectionIndicator(arrow.transform.position, SwipeDirection.SwipeBottom, Puralax.TileColour.TileColour.Red, Puralax.TileColour.TileColour.Blue);
        Assert.Equal(-90f, arrow.transform.eulerAngles.z);
        Assert.True(Cell("0,0").GetComponent<TweenScale>().enabled);

        Run("swipe Tile 0,0 down", "wait 2");
        // The guided win raises TutorialComplete once and shifts slot 1 to level 2.
        Assert.Equal(1, completed);
        Assert.Contains("Game Over Text \"Unlocked New\"", Show());
        Assert.Equal(2, Data.GetLevelAtIndex(1));
    }
}
