/*
 * Runs the play scene. Start connects this controller to the HUD, pause, game-over, inventory,
 * message, purchase, social and ad events. It then either starts a normal round behind an intro
 * touch prompt or hands control to a tutorial found in the scene. Player swipes arrive through
 * InteractionComplete, are checked against TileController and animated, and TileMovementComplete
 * turns input back on. Tile outcomes and timer expiry both go to LevelComplete, which hides play
 * and shows the game-over screen. ApplaySolution switches to auto-play, which steps through
 * solution moves each time AutoPlayInteractionComplete fires.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The overrides UnLockCurrentLevel, UnLockAllLevels, RefreshSolutionIndicator and StartGamePlay
/// replace base-class members. selectedLevelIndex and currentInventryCallType are not declared
/// here; they are inherited state that this class reads or sets.
/// </summary>
public class GameSceneController : InventryCallBackController 
{
    public TouchIndicator TouchIndicator;
    public TweeenHelper IntroTweenHelper;
    public InteractionController InteractionController;
    public HUDController HUDController;
    public PauseController PauseController;
    public GameOverController GameOverController;
    public InventryController SolutionInventryController;
    /// <summary>
    /// Index of the next solution move to play in auto-play. ApplaySolution resets it to 0, and
    /// AutoPlayInteractionComplete adds one after each PlaySolutionAtIndex call.
    /// </summary>
    private int PlayingSolutionIndex;
    private TileController TileController;
    private bool isSolutionAdd;
    /// <summary>
    /// True from the moment a valid swipe starts a tile animation until TileMovementComplete. While
    /// it is true, a timer expiry in LevelComplete only records isTimmerComplete and delays the
    /// game-over screen.
    /// </summary>
    private bool isTileTweenPlaying;
    /// <summary>
    /// Set when the timer runs out. Once it is true, new swipes are ignored, and the next
    /// TileMovementComplete shows the timer-failed game-over instead of turning input back on.
    /// </summary>
    private bool isTimmerComplete;
    /// <summary>
    /// Outcome of the most recent LevelComplete call. RefreshSolutionIndicator reads it to skip the
    /// game-over refresh after a success.
    /// </summary>
    private LevelCompleteScenario LastLevelCompleteScenario;
	/// <summary>
	/// OnDestroy mirrors the subscriptions made here. The branch at the end chooses between the
	/// normal intro and the tutorial.
	/// </summary>
	void Start () 
    {
        isTileTweenPlaying = false;
        isTimmerComplete = false;
        Singleton<AddHelper>.Instance.ShowBannerAdds();
        TweeenHelper.IsActive = true;
        // The TileController is found at runtime rather than through an inspector field. Every
        // later call assumes one exists in the scene.
        TileController = (TileController)FindObjectOfType(typeof(TileController));
        

        InteractionController.InteractionComplete += InteractionComplete;
        InteractionController.AutoPlayInteractionComplete += AutoPlayInteractionComplete;

        // Timer expiry and tile outcomes both feed LevelComplete, so one handler decides how a
        // round ends.
        HUDController.TimmerExpired += LevelComplete;
        // One listener serves the HUD, pause, game-over and inventory panels and dispatches on
        // eventArgs.CurrentScreen.
        HUDController.ButtonClickEvent += ButtonClickEventListener;

        PauseController.ButtonClickEvent += ButtonClickEventListener;

        GameOverController.ButtonClickEvent +=  ButtonClickEventListener;

        SolutionInventryController.ButtonClickEvent += ButtonClickEventListener;
        UnLockLevelInventryController.ButtonClickEvent += ButtonClickEventListener;

        PauseController.ScreenDismissedEvent += ScreenDismissedEventListener;
        SolutionInventryController.ScreenDismissedEvent += ScreenDismissedEventListener;
        UnLockLevelInventryController.ScreenDismissedEvent += ScreenDismissedEventListener;

        MessageController.MsgButtonClicked += MsgButtonSelected;

        Singleton<InAppPurchaseHelper>.Instance.InAppPurchaseResult += PurchaseResult;
        Singleton<FacebookHelper>.Instance.FacebookHelperResult += FacebokResult;
        Singleton<AddHelper>.Instance.AddHelperResult += AddResult;

        TutorialController tutorial = (TutorialController)FindObjectOfType(typeof(TutorialController));

        // FindObjectOfType returns null when the scene holds no TutorialController, which selects
        // normal play.
        if (tutorial == null)
        {
            Singleton<LevelDataHelper>.Instance.CurrentGamePlayType = GamePlayType.UserPlay;
            isTileTweenPlaying = false;
            isTimmerComplete = false;

            // Tiles stay hidden, input stays off and the HUD stays disabled until the player
            // touches the indicator. TouchIndicator_TouchIndicatorInterfier then turns them all
            // on.
            TileController.ResetTile();
            InteractionController.SetInteraction(false);
            Singleton<LevelDataHelper>.Instance.ResetCurrentMovement();
            HUDController.Disabled();
            IntroTweenHelper.Show();
            TouchIndicator.ShowTouchIndicator();
            TouchIndicator.TouchIndicatorInterfier += TouchIndicator_TouchIndicatorInterfier;
            TileController.Hide();
            // Tile events are subscribed only in this branch here; StartGamePlayWithDelay also
            // subscribes them.
            TileController.TileMovementComplete += TileController_TileMovementComplete;
            TileController.LevelComplete += LevelComplete;

            Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.GameStart, 0, false);
        }
        else
        {
            Singleton<LevelDataHelper>.Instance.CurrentGamePlayType = GamePlayType.TutorialPlay;
            tutorial.Show();
            InteractionController.SetInteraction(false);
            // Play waits for TutorialComplete, which goes straight to the success screen.
            tutorial.TutorialComplete += TutorialComplete;
        }
	}

    /// <summary>
    /// Removes the handlers Start added, so the singleton helpers and panels keep no handler that
    /// points at this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        TileController.TileMovementComplete -= TileController_TileMovementComplete;
        TileController.LevelComplete -= LevelComplete;

        InteractionController.InteractionComplete -= InteractionComplete;

        InteractionController.AutoPlayInteractionComplete -= AutoPlayInteractionComplete;

        HUDController.TimmerExpired -= LevelComplete;
        HUDController.ButtonClickEvent -= ButtonClickEventListener;

        PauseController.ButtonClickEvent -= ButtonClickEventListener;

        GameOverController.ButtonClickEvent -= ButtonClickEventListener;

        SolutionInventryController.ButtonClickEvent -= ButtonClickEventListener;
        UnLockLevelInventryController.ButtonClickEvent -= ButtonClickEventListener;

        PauseController.ScreenDismissedEvent -= ScreenDismissedEventListener;
        SolutionInventryController.ScreenDismissedEvent -= ScreenDismissedEventListener;
        UnLockLevelInventryController.ScreenDismissedEvent -= ScreenDismissedEventListener;

        MessageController.MsgButtonClicked -= MsgButtonSelected;

        Singleton<InAppPurchaseHelper>.Instance.InAppPurchaseResult -= PurchaseResult;
        Singleton<FacebookHelper>.Instance.FacebookHelperResult -= FacebokResult;
        Singleton<AddHelper>.Instance.AddHelperResult -= AddResult;

        // The tutorial is looked up again because no reference to it is stored. TutorialComplete
        // may already have removed itself, and in C# removing a handler that is not attached has
        // no effect.
        TutorialController tutorial = (TutorialController)FindObjectOfType(typeof(TutorialController));

        if (tutorial != null)
        {
            tutorial.TutorialComplete -= TutorialComplete;
        }
    }

    /// <summary>
    /// Records selectedLevelIndex as opened in GameData. It then updates whichever of the pause or
    /// game-over panels is the current screen, so that panel's level buttons match.
    /// </summary>
    public override void UnLockCurrentLevel()
    {
        Singleton<GameData>.Instance.SetIndexForOpenedLevel(selectedLevelIndex);

        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == DallaTec.PanelButton.iScreen.Pause)
            PauseController.UnLockLevelIndex(selectedLevelIndex);

        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == DallaTec.PanelButton.iScreen.GameOver)
            GameOverController.UnLockLevelIndex(selectedLevelIndex);
    }

    /// <summary>
    /// Works like UnLockCurrentLevel but passes GameData.TotalUnLockLevelIndicator instead of one
    /// index. It then asks the visible panel to unlock all of its level buttons.
    /// </summary>
    public override void UnLockAllLevels()
    {
        Singleton<GameData>.Instance.SetIndexForOpenedLevel(GameData.TotalUnLockLevelIndicator);

        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == DallaTec.PanelButton.iScreen.Pause)
            PauseController.UnLockAllLevelIndex();

        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == DallaTec.PanelButton.iScreen.GameOver)
            GameOverController.UnLockAllLevelIndex();
    }

    /// <summary>
    /// Refreshes the solution indicator on the visible panel. On the game-over screen the refresh
    /// is skipped when the last round was a success.
    /// </summary>
    public override void RefreshSolutionIndicator()
    {
        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == DallaTec.PanelButton.iScreen.Pause)
            PauseController.RefreshSolutionIndicator();

        if (ScreenHelper.CurrentScreenHelper.CurrentScreen == DallaTec.PanelButton.iScreen.GameOver)
            if(LastLevelCompleteScenario != LevelCompleteScenario.LevelSuccess)
                GameOverController.RefreshSolutionIndicator();
    }

    /// <summary>
    /// Dispatches clicks first by screen, then by button. Application.LoadLevel takes build
    /// indices: Home loads index 1, Restart reloads the current index and Next loads the one after
    /// it. Level scenes are therefore expected in consecutive build order.
    /// </summary>
    public void ButtonClickEventListener(object sender,ButtonClickEventArgs eventArgs)
    {
        Debug.Log("===================================================" + eventArgs.CurrentScreen + "======" + eventArgs.CurrentButton);

        switch (eventArgs.CurrentScreen)
        {
            case DallaTec.PanelButton.iScreen.GameOver:
                switch (eventArgs.CurrentButton)
                {
                    case DallaTec.PanelButton.iButton.Solution:
                        ApplaySolution();
                        break;
                    case DallaTec.PanelButton.iButton.Home:
                        Application.LoadLevel(1);
                        break;
                    case DallaTec.PanelButton.iButton.Restart:
                        Application.LoadLevel(Application.loadedLevel);
                        break;
                    case DallaTec.PanelButton.iButton.Next:
                        Application.LoadLevel(Application.loadedLevel + 1);
                        break;
                    case DallaTec.PanelButton.iButton.Level:
                        ClickedAtUnLockedLevel(eventArgs.ButtonIndex);
                        break;
                    default:
                        Debug.Log("Wrong button Assigned..");
                        break;
                }
                break;
            case DallaTec.PanelButton.iScreen.HUD:
                // HUD clicks are ignored during auto-play, so pause and backtrack do nothing while
                // the solution runs.
                if (Singleton<LevelDataHelper>.Instance.CurrentGamePlayType != GamePlayType.AutoPlay)
                {

                    switch (eventArgs.CurrentButton)
                    {
                        case DallaTec.PanelButton.iButton.Pause:
                            // Tiles are hidden and input is blocked while paused.
                            // HUDController.Hide also pauses the timer.
                            TileController.Hide();
                            InteractionController.SetInteraction(false);
                            HUDController.Hide();
                            PauseController.Show();
                            break;
                        case DallaTec.PanelButton.iButton.BackTrack:
                            // The move count is decremented before Refresh, so the HUD shows the
                            // restored count. For example, at CurrentMoveCount 1 the count drops
                            // to 0, and Refresh disables BackTrack before the tile moves back.
                            Singleton<LevelDataHelper>.Instance.DecrementMoveCount();
                            HUDController.Refresh();
                            TileController.BackTrackMovement();
                            break;
                        default:
                            Debug.Log("Wrong button Assigned..");
                            break;
                    }
                }
                break;
            case DallaTec.PanelButton.iScreen.Pause:
                switch (eventArgs.CurrentButton)
                {
                    case DallaTec.PanelButton.iButton.Home:
                        Application.LoadLevel(1);
                        InteractionController.SetInteraction(true);
                        break;
                    case DallaTec.PanelButton.iButton.Restart:
                        InteractionController.SetInteraction(true);
                        Application.LoadLevel(Application.loadedLevel);
                        break;
                    case DallaTec.PanelButton.iButton.Resume:
                        // Reverses the pause branch. In timer mode, HUDController.Show calls
                        // Timer.StartTimer.
                        TileController.Show();
                        PauseController.Hide();
                        HUDController.Show();
                        InteractionController.SetInteraction(true);
                        break;
                    case DallaTec.PanelButton.iButton.Level:
                        ClickedAtUnLockedLevel(eventArgs.ButtonIndex);
                        break;
                    case DallaTec.PanelButton.iButton.Solution:
                        ApplaySolution();
                        break;
                    default:
                        Debug.Log("Wrong button Assigned..");
                        break;
                }
                break;
            case DallaTec.PanelButton.iScreen.Inventry:
                // Clicks on the inventory panel are passed on to InventryButtonClickEventListener.
                InventryButtonClickEventListener(eventArgs);
                break;
            default:
                Debug.Log("Wrong Screen Assigned ");
                break;
        }

    }

    /// <summary>
    /// After 0.1 seconds, resets the tiles and move count and starts a user round with the HUD,
    /// tiles and input on at once. Start, by contrast, waits for the touch prompt.
    /// </summary>
    IEnumerator StartGamePlayWithDelay()
    {
        yield return new WaitForSeconds(0.1f);
        Singleton<LevelDataHelper>.Instance.CurrentGamePlayType = GamePlayType.UserPlay;
        isTileTweenPlaying = false;
        isTimmerComplete = false;

        TileController.ResetTile();
        InteractionController.SetInteraction(true);
        Singleton<LevelDataHelper>.Instance.ResetCurrentMovement();
        HUDController.Show();
        TileController.Show();
        TileController.TileMovementComplete += TileController_TileMovementComplete;
        TileController.LevelComplete += LevelComplete;
        Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.GameStart, 0, false);
    }

    /// <summary>
    /// Input turns on 0.5 seconds after the auto-play setup rather than immediately.
    /// </summary>
    IEnumerator EnableInteractionWithDelay()
    {
        yield return new WaitForSeconds(0.5f);
        InteractionController.SetInteraction(true);
    }

    /// <summary>
    /// Starts auto-play of the solution when the player owns the Upgrade inventory, which costs
    /// nothing, or still has solution credits, one of which is spent per use. With neither, it
    /// shows a no-internet message when offline. Otherwise it marks the call type as LevelSolution
    /// and opens the solution inventory.
    /// </summary>
    public void ApplaySolution()
    {
        // Hides whichever screen is current, such as pause or game over, before any branch runs.
        ScreenHelper.CurrentScreenHelper.Hide();
        if (Singleton<GameData>.Instance.IsInventry(InventryType.Upgrade))
        {
            PlayingSolutionIndex = 0;

            Singleton<LevelDataHelper>.Instance.ResetCurrentMovement();
            // With play mode None, HUDController.Show hides the timer, shows the counter and dims
            // the bottom panel to half alpha.
            Singleton<LevelDataHelper>.Instance.CurrentPlayMode = GamePlayMode.None;
            // The AutoPlay type makes the HUD branch ignore clicks and stops Refresh from toggling
            // BackTrack.
            Singleton<LevelDataHelper>.Instance.CurrentGamePlayType = GamePlayType.AutoPlay;
            isTileTweenPlaying = false;
            isTimmerComplete = false;

            HUDController.Show();
            TileController.ResetTile();
            TileController.Show();
            StartCoroutine(EnableInteractionWithDelay());

        }
        else if (Singleton<GameData>.Instance.GetCurrentLevelSolutionsCount() > 0)
        {
            PlayingSolutionIndex = 0;

            Singleton<GameData>.Instance.DecrementSolutionCount();
            Singleton<LevelDataHelper>.Instance.ResetCurrentMovement();
            Singleton<LevelDataHelper>.Instance.CurrentPlayMode = GamePlayMode.None;
            Singleton<LevelDataHelper>.Instance.CurrentGamePlayType = GamePlayType.AutoPlay;
            isTileTweenPlaying = false;
            isTimmerComplete = false;

            HUDController.Show();
            TileController.ResetTile();
            TileController.Show();
            StartCoroutine(EnableInteractionWithDelay());
            
        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                MessageController.Show(InGameMessage.NoInternetConnection,InGameMessageButton.Ok);
            }
            else
            {
                currentInventryCallType = InventryCallType.LevelSolution;
                SolutionInventryController.ShowLevelSelectionInventry();
            }
        }
    }

    public override void StartGamePlay()
    {
        // Callback entry point that starts a user round through the delayed coroutine.
        StartCoroutine(StartGamePlayWithDelay());
    }

    /// <summary>
    /// Removes itself from the sender first, so it runs once per subscription. It then shows the
    /// success game-over the same way LevelComplete does for LevelSuccess.
    /// </summary>
    protected void TutorialComplete(object sender,System.EventArgs eventArgs)
    {
        TutorialController tutorial = (TutorialController)sender;

        tutorial.TutorialComplete -= TutorialComplete;

        InteractionController.SetInteraction(false);
        HUDController.Disabled();
        HUDController.Hide();
        TileController.Hide();
        // The second argument is true only when the current level was not yet open. In that case
        // the level is also unlocked in both the game-over panel and GameData.
        if (!Singleton<GameData>.Instance.IsLevelOpen(Singleton<GameData>.Instance.GetCurrentLevel()))
        {
            GameOverController.Show(LevelCompleteScenario.LevelSuccess, true);
            GameOverController.UnLockCurrentLevel();
            Singleton<GameData>.Instance.UnLockCurrentLevel();
        }
        else
        {
            GameOverController.Show(LevelCompleteScenario.LevelSuccess, false);
        }
        Debug.Log("LevelCompleteScenario.LevelSuccess ");
    }

    /// <summary>
    /// Receives events from both TileController and the HUD timer. Each case blocks input, disables
    /// and hides the HUD and hides the tiles before showing GameOverController with its scenario.
    /// Only the success case can unlock a level.
    /// </summary>
    protected void LevelComplete(object sender, LevelCompleteEventArgs eventArgs)
    {
        LastLevelCompleteScenario = eventArgs.Scenario;

        switch (eventArgs.Scenario)
        {
            case LevelCompleteScenario.LevelSuccess:

                InteractionController.SetInteraction(false);
                HUDController.Disabled();
                HUDController.Hide();
                TileController.Hide();
                if (!Singleton<GameData>.Instance.IsLevelOpen(Singleton<GameData>.Instance.GetCurrentLevel()))
                {
                    GameOverController.Show(LevelCompleteScenario.LevelSuccess, true);
                    GameOverController.UnLockCurrentLevel();
                    Singleton<GameData>.Instance.UnLockCurrentLevel();
                }
                else
                {
                    GameOverController.Show(LevelCompleteScenario.LevelSuccess, false);
                }
                Debug.Log("LevelCompleteScenario.LevelSuccess ");
                break;
            case LevelCompleteScenario.LevelFailedCounterComplete:

                InteractionController.SetInteraction(false);
                HUDController.Disabled();
                HUDController.Hide();
                TileController.Hide();
                GameOverController.Show(LevelCompleteScenario.LevelFailedCounterComplete, true);
                Debug.Log("LevelCompleteScenario.LevelFailedCounterComplete ");
                break;
            case LevelCompleteScenario.LevelFailedMovementStuck:

                InteractionController.SetInteraction(false);
                HUDController.Disabled();
                HUDController.Hide();
                TileController.Hide();
                GameOverController.Show(LevelCompleteScenario.LevelFailedMovementStuck, true);
                Debug.Log("LevelCompleteScenario.LevelFailedCounterComplete ");
                break;
            // A timer expiry during a swipe animation only sets isTimmerComplete. For example, if
            // the timer ends mid-tween, isTileTweenPlaying is still true, so
            // TileController_TileMovementComplete shows the screen once the move finishes.
            case LevelCompleteScenario.LevelFailedTimmerComplete:
                isTimmerComplete = true;
                if (!isTileTweenPlaying)
                {
                    InteractionController.SetInteraction(false);
                    HUDController.Disabled();
                    HUDController.Hide();
                    TileController.Hide();
                    GameOverController.Show(LevelCompleteScenario.LevelFailedTimmerComplete, true);
                    Debug.Log("LevelCompleteScenario.LevelFailedTimmerComplete ");
                }
                Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaaa");
                break;


        }
    }

    /// <summary>
    /// Runs at the end of each tile animation. It either completes a delayed timer failure, or
    /// clears isTileTweenPlaying, redraws the counter and turns input back on for the next swipe.
    /// </summary>
    protected void TileController_TileMovementComplete(object sender, System.EventArgs eventArgs)
    {
        if (isTimmerComplete)
        {
            InteractionController.SetInteraction(false);
            HUDController.Disabled();
            HUDController.Hide();
            TileController.Hide();
            GameOverController.Show(LevelCompleteScenario.LevelFailedTimmerComplete, true);
            Debug.Log("LevelCompleteScenario.LevelFailedTimmerComplete ");
            return;
        }
        else
        {
            isTileTweenPlaying = false;
            HUDController.Refresh();
            InteractionController.SetInteraction(true);
        }

        Debug.Log("TileController_TileMovementComplete ");
    }  

    protected void InteractionComplete(object sender ,InteractionCompleteEventArgs eventArgs)
    {

        // Swipes arriving after the timer has run out are dropped.
        if (isTimmerComplete)
        {
            return;
        }

        // A swipe is accepted only if the tile can be swiped at all and also in the given
        // direction. Input stays off from here until TileMovementComplete, and the move count
        // rises once per accepted swipe.
        if (TileController.CanSwipeOnTile(eventArgs.SelectedTile) && TileController.CanSwipeOnTile(eventArgs.SelectedTile, eventArgs.Direction))
        {


            isTileTweenPlaying = true;

            InteractionController.SetInteraction(false);
            TileController.SwipeOnTile(eventArgs.SelectedTile, eventArgs.Direction);
            Singleton<LevelDataHelper>.Instance.IncrementMoveCount();
        }
    }

    /// <summary>
    /// Each auto-play event blocks input and plays the solution step at PlayingSolutionIndex, then
    /// advances the index. For example, the first event plays index 0 and leaves the index at 1.
    /// </summary>
    protected void AutoPlayInteractionComplete(object sender, System.EventArgs eventArgs)
    {
        InteractionController.SetInteraction(false);
        TileController.PlaySolutionAtIndex(PlayingSolutionIndex);
        Debug.Log("PlaySolutionAtIndex   :  " + PlayingSolutionIndex);
        PlayingSolutionIndex++;
    }

    /// <summary>
    /// Handles the first touch on the intro indicator and removes itself so it runs once. It then
    /// enables the HUD and timer, hides the intro, and shows the tiles with input on.
    /// </summary>
    protected void TouchIndicator_TouchIndicatorInterfier(object sender, System.EventArgs eventArgs)
    {
        TouchIndicator.TouchIndicatorInterfier -= TouchIndicator_TouchIndicatorInterfier;

        HUDController.Enabled();
        HUDController.Show();
        IntroTweenHelper.Hide();
        TouchIndicator.HideTouchIndicator();
        InteractionController.SetInteraction(true);
        TileController.Show();

        Debug.Log("IAm here...2  ");
    }
}
