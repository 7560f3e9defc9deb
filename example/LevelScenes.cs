// The level scenes: a small board with its HUD, pause, game-over, solution and reward panels, the
// layout helpers and developer panel every level holds, and level 1's tutorial.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common;
using DallaTec.PanelButton;
using Puralax.TileColour;
using UnityEngine;

/// <summary>
/// Each LevelN builds one playable scene through Build, which lays out camera, backdrop, overlays,
/// background panels, the board, a board camera, the game controller with its HUD, pause,
/// game-over, solution and reward panels, and the developer panel. Board parses the level's rows
/// into linked tiles, and Build returns the pieces Level1 hands to its tutorial objects.
/// </summary>
public static class LevelScenes
{
    /// <summary>
    /// World width of one tile: it spaces the tiles, sizes their colliders, goes to TileSprite and
    /// places the board camera's corners; Player.Swipe drags by the collider width, so at scale 1
    /// one swipe travels exactly one tile.
    /// </summary>
    const float TileWidth = 1.5f;

    /// <summary>
    /// Keyed by the first character of each cell; a letter outside these five throws
    /// KeyNotFoundException in Board.
    /// </summary>
    static readonly Dictionary<char, TileColour> colours = new Dictionary<char, TileColour>
    {
        { 'R', TileColour.Red }, { 'G', TileColour.Green }, { 'B', TileColour.Blue }, { 'Y', TileColour.Yellow }, { '_', TileColour.Blank }
    };

    /// <summary>The tutorial: a 2x2 board painted red in two guided swipes.</summary>
    public static void Level1()
    {
        // Row 0 holds a red one-pip tile and a green zero-pip tile, row 1 a blue one-pip and a
        // green zero-pip; the solution names the blue tile at row 1, column 0 swiped right, then
        // the red tile at row 0, column 0 swiped toward the bottom.
        var level = Build(new[] { "R1 G0", "B1 G0" }, TileColour.Red, GamePlayMode.CountMode, DifficultyMode.Easy,
            (1, 0, SwipeDirection.SwipeRight), (0, 0, SwipeDirection.SwipeBottom));
        // Created after Build, so the board's TileController and the backdrop's material tween
        // already exist to be handed over.
        TutorialController tutorial = Kit.Add<TutorialController>(Kit.Make("Tutorial"), t => { t.TileController = level.tiles; t.MaterialTweenAlpha = level.backdrop; });

        TutorialScreenController screen = tutorial.TutorialScreenController = Kit.Add<TutorialScreenController>(Kit.Make("Tutorial Screen", tutorial.gameObject));
        screen.CurrentTweeenHelper = Kit.Tweened(screen.gameObject, "Tutorial Panel");
        GameObject panel = screen.CurrentTweeenHelper.gameObject;
        screen.DigitSprites = Kit.Digits;
        UI2DSprite[] moves = Kit.Number(panel, "Moves Left");
        screen.DoubleDigit = moves[0];
        screen.SingleeDigit = moves[1];
        screen.TouchIndicator = Kit.Add<TouchIndicator>(Kit.Label(panel, "Tap To Continue", "Tap to continue").gameObject);
        screen.TouchIndicator.gameObject.SetActive(false);
        GameObject arrow = Kit.Make("Direction Indicator", panel, active: false);
        // The slider and its colours sit on the inactive arrow object, with the bar and head
        // images as its children; the head's own tween loops its position between x -50 and 50.
        screen.DirectionIndicator = Kit.Add<DirectionIndicator>(arrow, d =>
        {
            d.Slider = Kit.Add<UISlider>(arrow);
            d.SliderColour = Kit.Add<UISliderColors>(arrow, c => { c.sprite = Kit.Image(arrow, "Arrow Bar", Kit.Sprite("Arrow Bar")); c.colors = new Color[2]; });
            d.CurrentTweenPosition = Kit.Add<TweenPosition>(Kit.Image(arrow, "Arrow Head", Kit.Sprite("Arrow Head")).gameObject, t => { t.from = new Vector3(-50, 0, 0); t.to = new Vector3(50, 0, 0); t.style = UITweener.Style.Loop; });
        });

        // The demo shares the board with the tutorial and gets the SpriteTweenAlpha that holds the
        // top and bottom overlay renderers.
        tutorial.TutorialGamePlayHelper = Kit.Add<TutorialGamePlayHelper>(Kit.Make("Tutorial Demo", tutorial.gameObject), d =>
        {
            d.TileController = level.tiles;
            d.SpriteTweenAlpha = level.sprites;
            d.InfoTweenHelper = Kit.Tweened(d.gameObject, "Demo Panel");
            Kit.Label(d.InfoTweenHelper.gameObject, "Demo Text", "Swipe the pulsing tile the way the arrow points");
        });

        string[] info =
        {
            "Swipe a tile onto a neighbour: the neighbour and every tile joined to it take the tile's colour. Tap to go on",
            "Each swipe spends one of the tile's pips; a swipe onto an empty cell moves the tile. Tap to go on",
            "Paint every tile Red to win. Tap to try it"
        };
        // One hidden panel per string, named Tutorial Info 1 to 3 in order; the cast makes ToArray
        // build a TutorialHelper[] rather than an array of the derived type.
        tutorial.TutorialHelper = info.Select((text, i) =>
        {
            TweeenHelper tween = Kit.Tweened(tutorial.gameObject, "Tutorial Info " + (i + 1));
            Kit.Label(tween.gameObject, "Info Text", text);
            return (TutorialHelper)Kit.Add<TutorialInfoHelper>(tween.gameObject, h => h.InfoTweenHelper = tween);
        }).ToArray();

        // Only the first info panel gets the indicator setup: anchor 200 below its origin,
        // connector 50 above, end point 260 below, in local units.
        GameObject first = tutorial.TutorialHelper[0].gameObject;
        Kit.Add<TutorialIndicatorSetUp>(first, s =>
        {
            s.InfoAnger = Kit.Make("Info Anchor", first, 0, -200);
            s.Connector = Kit.Image(first, "Connector", Kit.Sprite("Connector")).gameObject;
            s.Connector.transform.localPosition = new Vector3(0, 50, 0);
            s.EndPoint = Kit.Make("End Point", first, 0, -260);
        });
    }

    /// <summary>Move counter: a wasted move loses, as Hard allows only the solution's three moves.</summary>
    public static void Level2()
    {
        // Two rows of three: the green three-pip tile at row 0, column 0 is swiped right, then the
        // cell at row 0, column 1, which starts blank, is swiped right and then toward the bottom.
        Build(new[] { "G3 _0 B0", "R1 R0 B0" }, TileColour.Green, GamePlayMode.CountMode, DifficultyMode.Hard,
            (0, 0, SwipeDirection.SwipeRight), (0, 1, SwipeDirection.SwipeRight), (0, 1, SwipeDirection.SwipeBottom));
    }

    /// <summary>Timer: ten seconds; painting the yellow pair first leaves the board stuck.</summary>
    public static void Level3()
    {
        // Three rows of two: the green one-pip tile at row 2, column 0 is swiped right, then the
        // yellow one-pip tile at row 0, column 0.
        Build(new[] { "Y1 G0", "Y0 G0", "G1 Y0" }, TileColour.Yellow, GamePlayMode.TimerMode, DifficultyMode.Easy,
            (2, 0, SwipeDirection.SwipeRight), (0, 0, SwipeDirection.SwipeRight));
    }

    /// <summary>
    /// What every level holds. Each row lists its cells left to right as colour letter (R, G, B, Y,
    /// _ for blank) and pips; row 0 is the top.
    /// </summary>
    static (TileController tiles, MaterialTweenAlpha backdrop, SpriteTweenAlpha sprites) Build(string[] rows, TileColour target,
        GamePlayMode mode, DifficultyMode difficulty, params (int row, int col, SwipeDirection way)[] solution)
    {
        Kit.MainCamera();

        // The same Material instance goes to the renderer as its shared material and into the
        // tween's list, so anything the tween does to that material shows on the backdrop.
        Material backdropMaterial = new Material("Backdrop");
        GameObject backdropObject = Kit.Make("Backdrop");
        Kit.Add<SpriteRenderer>(backdropObject, r => { r.sprite = Kit.Sprite("Backdrop"); r.sharedMaterial = backdropMaterial; });
        MaterialTweenAlpha backdrop = Kit.Add<MaterialTweenAlpha>(backdropObject, m => m.MaterailList = new[] { backdropMaterial });

        GameObject overlays = Kit.Make("Overlays");
        // Each overlay is a child of Overlays with a sprite of its own name and an ObjectAlignment
        // edge.
        Transform Overlay(string name, Allignment edge)
        {
            GameObject go = Kit.Make(name, overlays);
            Kit.Add<SpriteRenderer>(go, r => r.sprite = Kit.Sprite(name));
            Kit.Add<ObjectAlignment>(go, a => a.Allignment = edge);
            return go.transform;
        }
        GameBGSetting overlay = Kit.Add<GameBGSetting>(overlays, s => { s.TopOverLay = Overlay("Overlay Top", Allignment.TopCenter); s.BottomOverLay = Overlay("Overlay Bottom", Allignment.BottomCenter); });
        // Reads the transforms the setter on the previous line stored, so these two lines must
        // stay in this order; the renderers are listed top then bottom.
        SpriteTweenAlpha sprites = Kit.Add<SpriteTweenAlpha>(overlays, s => s.SpriteList = new[] { overlay.TopOverLay, overlay.BottomOverLay }.Select(t => t.GetComponent<SpriteRenderer>()).ToArray());

        GameObject background = Kit.Make("Background");
        Kit.Add<BgSettings>(background, s =>
        {
            // Two hidden tweened panels; the layout top and bottom images go in the first, and the
            // overlay panel stays empty.
            s.LayoutBGTweenHelper = Kit.Tweened(background, "Layout Background");
            s.OverlayBGTweenHelper = Kit.Tweened(background, "Overlay Background");
            s.LayOutTop = Kit.Image(s.LayoutBGTweenHelper.gameObject, "Layout Top", Kit.Sprite("Layout Top"));
            s.LayOutBottom = Kit.Image(s.LayoutBGTweenHelper.gameObject, "Layout Bottom", Kit.Sprite("Layout Bottom"));
        });
        Kit.Add<UISpriteTweenAlpha>(Kit.Make("Fade Panel"), f => f.UISpriteTweenPanel = Kit.Add<UIPanel>(f.gameObject));

        TileController tiles = Board(rows, target, mode, difficulty, solution);
        int cols = tiles.GetComponent<TileLayOut>().NumberOfCols;
        GameObject viewport = Kit.Make("Board Camera");
        Kit.Add<Camera>(viewport);
        Kit.Add<UIViewport>(viewport, v =>
        {
            // Corners are children of the board at half its size each way; for Level1's 2x2 board
            // they sit at (-1.5, 1.5) and (1.5, -1.5), the outer edges of tiles centred at plus or
            // minus 0.75.
            v.topLeft = Kit.Make("Board Top Left", tiles.gameObject, -cols * TileWidth / 2f, rows.Length * TileWidth / 2f).transform;
            v.bottomRight = Kit.Make("Board Bottom Right", tiles.gameObject, cols * TileWidth / 2f, -rows.Length * TileWidth / 2f).transform;
        });

        GameSceneController game = Kit.Add<GameSceneController>(Kit.Make("Game"));
        GameObject g = game.gameObject;
        Kit.Add<GameSceneSettings>(g);
        Kit.Rewards(game);
        game.InteractionController = Kit.Add<InteractionController>(Kit.Make("Input", g));
        game.TouchIndicator = Kit.Add<TouchIndicator>(Kit.Label(g, "Touch To Start", "Touch to start").gameObject);
        game.TouchIndicator.gameObject.SetActive(false);

        // The intro panel starts hidden and holds the level number and the move target, each as a
        // two-digit pair.
        game.IntroTweenHelper = Kit.Tweened(g, "Intro");
        GameObject intro = game.IntroTweenHelper.gameObject;
        Kit.Add<CurrentLevelIndicator>(Kit.Make("Level Number", intro), l =>
        {
            UI2DSprite[] digits = Kit.Number(l.gameObject, "Level");
            l.DualDigit = digits[0];
            l.SingleDigit = digits[1];
            l.DigitSprites = Kit.Digits;
        });
        Kit.Add<InfoCounterIndicator>(Kit.Make("Move Target", intro), m =>
        {
            UI2DSprite[] digits = Kit.Number(m.gameObject, "Moves");
            m.DualDigit = digits[0];
            m.SingleDigit = digits[1];
            m.DigitSprites = Kit.Digits;
        });

        // The HUD is built first because Pause attaches a refresh handler to the HUD's Pause
        // button.
        game.HUDController = Hud(g, tiles);
        game.PauseController = Pause(g, game.HUDController.PauseBtn);
        game.GameOverController = GameOver(g);
        game.SolutionInventryController = Kit.Inventry(g, "Solution Options");

        DevTools();
        return (tiles, backdrop, sprites);
    }

    /// <summary>The board object with its tiles, rules, level data and layout.</summary>
    static TileController Board(string[] rows, TileColour target, GamePlayMode mode, DifficultyMode difficulty, (int row, int col, SwipeDirection way)[] solution)
    {
        GameObject board = Kit.Make("Board");
        GameObject pip = Kit.Make("Pip");
        Kit.Add<SpriteRenderer>(pip, r => r.sprite = Kit.Sprite("Pip"));
        TileSprite look = Kit.Add<TileSprite>(board, s =>
        {
            // Sprites listed red, green, blue, yellow, blank, the order of the colour letters in
            // the table above.
            s.TileSpriteList = new[] { "Red Tile", "Green Tile", "Blue Tile", "Yellow Tile", "Blank Cell" }.Select(Kit.Sprite).ToArray();
            s.TileWidthInUnit = TileWidth;
            s.IndicatorStartX = s.IndicatorStartY = 0.2f;
            s.IndicatorDeltaX = s.IndicatorDeltaY = 0.25f;
            s.IndicatorBreak = 4;
            s.LinkIndicator = Engine.MakePrefab(pip);
        });

        // Column count comes from row 0: a later row with fewer cells throws
        // IndexOutOfRangeException, and extra cells are ignored.
        int cols = rows[0].Split(' ').Length;
        Tile[,] grid = new Tile[rows.Length, cols];
        for (int r = 0; r < rows.Length; r++)
        {
            string[] cells = rows[r].Split(' ');
            for (int c = 0; c < cols; c++)
            {
                // Centred on the board's origin with row 0 at the top: for Level2's three columns
                // and two rows, column 0 sits at x -1.5 and column 2 at 1.5, row 0 at y 0.75 and
                // row 1 at -0.75.
                GameObject go = Kit.Make("Tile " + r + "," + c, board, (c - (cols - 1) / 2f) * TileWidth, ((rows.Length - 1) / 2f - r) * TileWidth);
                Kit.Add<SpriteRenderer>(go);
                Kit.Add<BoxCollider2D>(go, b => b.size = new Vector2(TileWidth, TileWidth));
                // A disabled ping-pong pulse from scale 1 to 1.1 over half a second; it runs only
                // once code enables it.
                Kit.Add<TweenScale>(go, t => { t.from = Vector3.one; t.to = new Vector3(1.1f, 1.1f, 1f); t.duration = 0.5f; t.style = UITweener.Style.PingPong; t.enabled = false; });
                // The second character minus '0' gives the pips, so "G3" is a green tile with 3;
                // each cell needs at least two characters.
                grid[r, c] = Kit.Add<SimpleTile>(go, t => { t.TileSprite = look; t.TileColour = colours[cells[c][0]]; t.LinkCount = cells[c][1] - '0'; });
            }
        }
        // Links are set in a second pass, once every tile exists; row 0 is the top, so TopTile
        // looks one row up, and edge tiles get no link on their open sides.
        for (int r = 0; r < rows.Length; r++)
        {
            for (int c = 0; c < cols; c++)
            {
                Tile tile = grid[r, c];
                if (c + 1 < cols) tile.RightTile = grid[r, c + 1];
                if (c > 0) tile.LeftTile = grid[r, c - 1];
                if (r > 0) tile.TopTile = grid[r - 1, c];
                if (r + 1 < rows.Length) tile.BottomTile = grid[r + 1, c];
            }
        }

        TileController tiles = Kit.Add<TileController>(board, t =>
        {
            // Cast walks the grid row by row, so Level1's list runs (0,0), (0,1), (1,0), (1,1).
            t.TileList = grid.Cast<Tile>().ToList();
            t.TargetTileColour = target;
            // Solution coordinates become tiles here; one outside the board throws
            // IndexOutOfRangeException.
            t.SolutionDataList = solution.Select(s => new SolutionData(grid[s.row, s.col], s.way)).ToList();
        });
        Kit.Add<LevelData>(board, d => { d.GamePlayMode = mode; d.DifficultyMode = difficulty; });
        Kit.Add<TileLayOut>(board, l => { l.NumberOfRows = rows.Length; l.NumberOfCols = cols; l.TileSprite = look; });
        return tiles;
    }

    /// <summary>The HUD: timer, move bar with the moves left, target colour, and the Back and Pause buttons.</summary>
    static HUDController Hud(GameObject parent, TileController tiles)
    {
        HUDController hud = Kit.Screen<HUDController>(parent, "HUD", iScreen.HUD);
        GameObject h = hud.gameObject;
        Action<ButtonInfo> click = info => hud.ButtonClicked(info);
        hud.Timer = Kit.Add<Timer>(Kit.Make("Timer", h), t => t.TimerLabel = Kit.Label(t.gameObject, "Seconds Left"));

        GameObject moves = hud.Counter = Kit.Make("Moves", h);
        // The Counter is stored on the TileController, while the HUD holds only its object as
        // hud.Counter.
        tiles.Counter = Kit.Add<Counter>(moves, c =>
        {
            c.CounterSlider = Kit.Add<UISlider>(moves);
            c.CounterTween = Kit.Add<TweenAlpha>(moves, t => t.enabled = false);
            c.Background = Kit.Image(moves, "Bar Background");
            c.Foreground = Kit.Image(moves, "Bar Foreground");
            // Eleven bar sprites named "0 Move Bar" to "10 Move Bar", each with a size of 60.
            c.TileIndicator = Enumerable.Range(0, 11).Select(i => Kit.Sprite(i + " Move Bar")).ToArray();
            c.TileIndicatorSize = Enumerable.Repeat(60, 11).ToArray();
        });
        UI2DSprite[] left = Kit.Number(moves, "Moves Left");
        hud.DoubleDigit = left[0];
        hud.SingleeDigit = left[1];
        hud.DigitSprites = Kit.Digits;

        GameObject target = Kit.Make("Target", h);
        Kit.Add<TargetColourSetUp>(target, t =>
        {
            // Four target images in the order Red, Green, Blue, Yellow, each showing that colour's
            // tile sprite.
            t.TargetSet = new[] { "Red", "Green", "Blue", "Yellow" }.Select(c => Kit.Image(target, "Target " + c, Kit.Sprite(c + " Tile")).gameObject).ToArray();
            t.InfoLabel = Kit.Label(target, "Target Text");
        });

        GameObject bottom = Kit.Make("Bottom Panel", h);
        hud.BottomPanel = Kit.Add<UIPanel>(bottom);
        hud.BackTrackBtn = Kit.Button(bottom, "Back", iScreen.HUD, iButton.BackTrack, click).GetComponent<UIButton>();
        hud.PauseBtn = Kit.Button(bottom, "Pause", iScreen.HUD, iButton.Pause, click).GetComponent<UIButton>();
        return hud;
    }

    static PauseController Pause(GameObject parent, UIButton pauseButton)
    {
        PauseController pause = Kit.Screen<PauseController>(parent, "Pause Screen", iScreen.Pause);
        Action<ButtonInfo> click = info => pause.ButtonClicked(info);
        CurrentLevel level = Kit.Add<CurrentLevel>(Kit.Make("Paused Level", pause.gameObject), l =>
        {
            UI2DSprite[] digits = Kit.Number(l.gameObject, "Level");
            l.DualDigit = digits[0];
            l.SingleDigit = digits[1];
            l.DigitSprites = Kit.Digits;
        });
        // The HUD's Pause button also refreshes the pause screen's level number.
        pauseButton.onClick.Add(new EventDelegate(level.Refresh));
        // Resume, Restart, Home, the Solution button and the level slots all report to the pause
        // controller's one handler.
        Kit.Button(pause.gameObject, "Resume", iScreen.Pause, iButton.Resume, click);
        Kit.Button(pause.gameObject, "Restart", iScreen.Pause, iButton.Restart, click);
        Kit.Button(pause.gameObject, "Home", iScreen.Pause, iButton.Home, click);
        pause.SolutionIndicator = Solution(pause.gameObject, iScreen.Pause, click);
        pause.LockedLevelController = Kit.LockedLevels(pause.gameObject, iScreen.Pause, click);
        return pause;
    }

    static GameOverController GameOver(GameObject parent)
    {
        GameOverController over = Kit.Screen<GameOverController>(parent, "Game Over", iScreen.GameOver);
        Action<ButtonInfo> click = info => over.ButtonClicked(info);
        over.GameOverText = Kit.Label(over.gameObject, "Game Over Text");
        over.SuccessGroup = Kit.Make("Success", over.gameObject);
        // Next sits in the success group and Solution in the failed group, while Restart, Home and
        // the level slots hang off the screen itself and so stay outside both groups.
        over.NextButton = Kit.Button(over.SuccessGroup, "Next", iScreen.GameOver, iButton.Next, click).GetComponent<UIButton>();
        over.FailerGroup = Kit.Make("Failed", over.gameObject);
        over.SolutionIndicator = Solution(over.FailerGroup, iScreen.GameOver, click);
        Kit.Button(over.gameObject, "Restart", iScreen.GameOver, iButton.Restart, click);
        Kit.Button(over.gameObject, "Home", iScreen.GameOver, iButton.Home, click);
        over.LockedLevelController = Kit.LockedLevels(over.gameObject, iScreen.GameOver, click);
        return over;
    }

    /// <summary>The Solution button with the solutions-left digit and its effect.</summary>
    static SolutionIndicator Solution(GameObject parent, iScreen screen, Action<ButtonInfo> click)
    {
        ButtonHelper button = Kit.Button(parent, "Solution", screen, iButton.Solution, click);
        // The solutions-left digit is a child image of the button, and the SolutionIndicator sits
        // on that image, with an Animator on a child as its effect.
        UI2DSprite indicator = Kit.Image(button.gameObject, "Solutions Left");
        return Kit.Add<SolutionIndicator>(indicator.gameObject, s =>
        {
            s.Indicator = indicator;
            s.CurrentInventryType = InventryType.Default;
            s.DigitSprites = Kit.Digits;
            s.Effect = Kit.Add<Animator>(Kit.Make("Solution Effect", indicator.gameObject));
        });
    }

    /// <summary>The "Dev" button and its hidden panel.</summary>
    static void DevTools()
    {
        DevToolController dev = Kit.Add<DevToolController>(Kit.Make("Dev Tools"));
        Action<ButtonInfo> click = info => dev.OnButtonClick(info);
        dev.DevToolBtn = Kit.Button(dev.gameObject, "Dev", iScreen.DevTool, iButton.DevTool, click).GetComponent<UIButton>();
        // The panel starts inactive, so Player.Find cannot reach its buttons until it is shown;
        // the Dev button stays outside it.
        GameObject panel = dev.DevToolPanel = Kit.Make("Dev Panel", dev.gameObject, active: false);
        dev.CurrentLevelText = Kit.Label(panel, "Dev Current Level");
        dev.TargetLevelText = Kit.Label(panel, "Dev Target Level");
        dev.LevelSlider = Kit.Add<UISlider>(Kit.Make("Dev Level Slider", panel));
        // UISlider.current is the slider NGUI is notifying, so the handler passes the new value.
        dev.LevelSlider.onChange.Add(new EventDelegate(() => dev.OnLevelSliderChange(UISlider.current.value)));
        // Six buttons, each reporting iScreen.DevTool and its own button id to OnButtonClick.
        foreach ((string name, iButton button) in new[] { ("Dev Reset", iButton.Reset), ("Dev Dead End", iButton.DeadEnd), ("Dev Upgrade", iButton.Upgrade),
            ("Dev Next", iButton.Next), ("Dev Close", iButton.Close), ("Dev Play", iButton.Play) })
            Kit.Button(panel, name, iScreen.DevTool, button, click);
    }
}
