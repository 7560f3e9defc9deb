/*
 * Runs a tutorial in two phases. In the first phase, taps step through the TutorialHelper pages:
 * each page is shown, input is enabled when its show-complete event arrives, and a tap hides it
 * and shows the next one. When the last page finishes hiding, the TutorialGamePlayHelper is shown
 * and a guided demo starts. In the demo a direction indicator marks the current solution move from
 * TileController, and only a swipe that matches that move is applied. Level completion hides the
 * helper, plays the success clip, hides the screen and raises TutorialComplete. Every subscription
 * is removed by its own handler, and isActive, isInputActive and gamePlayDemo gate the input
 * handled in Update.
 */
using System;
using UnityEngine;

public class TutorialController : MonoBehaviour
{
    /// <summary>
    /// Raised when the gameplay helper finishes hiding, after the success clip has started and the
    /// screen hide has begun.
    /// </summary>
    public event EventHandler<EventArgs> TutorialComplete;

    /// <summary>
    /// Copies the delegate to a local first, so a handler removed between the null check and the
    /// call cannot cause a null invocation.
    /// </summary>
    protected void OnTutorialComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TutorialComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }

    public TutorialScreenController TutorialScreenController;
    public TutorialGamePlayHelper TutorialGamePlayHelper;
    public MaterialTweenAlpha MaterialTweenAlpha;
    public TileController TileController;
    /// <summary>
    /// Ordered tutorial pages, and index selects the current one. Update ignores input while this
    /// array is empty.
    /// </summary>
    public TutorialHelper[] TutorialHelper;
    /// <summary>
    /// Advanced on each tap that moves to the next page, and once more when the last page finishes
    /// hiding, which leaves it one past the last page.
    /// </summary>
    private int index = 0;
    /// <summary>
    /// Set only in Show, so Update ignores all input until Show has been called.
    /// </summary>
    private bool isActive;
    /// <summary>
    /// False while a page or a tile move is animating, so taps made during a transition are
    /// dropped.
    /// </summary>
    private bool isInputActive;
    /// <summary>
    /// Switches Update from stepping through pages to reading swipes on tiles.
    /// </summary>
    private bool gamePlayDemo;

    
    /// <summary>
    /// Entry point for the tutorial. It shows the current page, fades the material overlay out
    /// fully, and leaves input off until the page reports that it has finished showing.
    /// </summary>
    public void Show()
    {
        isActive = true;
        isInputActive = false;
        gamePlayDemo = false;
        TutorialScreenController.Show();
        MaterialTweenAlpha.HideFully();
        TutorialHelper[index].Show();
        TutorialHelper[index].TutorialHelperShowComplete += TutorialHelper_TutorialHelperShowComplete;
    }

 


    /// <summary>
    /// In the demo phase this is cleared on every press and set to the tile under the pointer. A
    /// release only computes a swipe when it is not null.
    /// </summary>
    private Tile SelectedTile;
    private SwipeDirection swipeDirection;
    private Vector2 touchStartPoint;
    private Vector2 touchEndPoint;
    

    /// <summary>
    /// Turns tapping back on for the page that has just appeared, then unsubscribes so the handler
    /// runs once for each page show.
    /// </summary>
    protected void TutorialHelper_TutorialHelperShowComplete(object sender, EventArgs eventArgs)
    {
        gamePlayDemo = false;
        isInputActive = true;
        TutorialScreenController.ShowTouchIndicator();


        TutorialHelper[index].TutorialHelperShowComplete -= TutorialHelper_TutorialHelperShowComplete;
        Debug.Log("TutorialHelper_TutorialHelperShowComplete");
    }
    /// <summary>
    /// Runs after the last page hides. It starts the gameplay helper and waits for that helper to
    /// finish showing.
    /// </summary>
    protected void TutorialHelper_TutorialHelperHideComplete(object sender, EventArgs eventArgs)
    {
        TutorialGamePlayHelper.Show();
        TutorialGamePlayHelper.TutorialGamePlayShowComplete += TutorialHelper_TutorialGamePlayShowComplete;
        TutorialHelper[index].TutorialHelperHideComplete -= TutorialHelper_TutorialHelperHideComplete;
        index++;
        Debug.Log("TutorialHelper_TutorialHelperHideComplete");
    }
    /// <summary>
    /// Starts the demo phase. It shows the indicator for the first solution step, resets the tiles,
    /// and listens for tile moves and for level completion.
    /// </summary>
    protected void TutorialHelper_TutorialGamePlayShowComplete(object sender, EventArgs eventArgs)
    {
        gamePlayDemo = true;
        isInputActive = true;
        ShowDirectioIndicator();
        TileController.ResetTile();
        TileController.TileMovementComplete += TileController_TileMovementComplete;
        TileController.LevelComplete += TileController_LevelComplete;

        TutorialGamePlayHelper.TutorialGamePlayShowComplete -= TutorialHelper_TutorialGamePlayShowComplete;
        Debug.Log("TutorialHelper_TutorialGamePlayShowComplete");
    }
    /// <summary>
    /// Last step of the tutorial. It plays the success clip, hides the tutorial screen,
    /// unsubscribes, and notifies TutorialComplete listeners.
    /// </summary>
    protected void TutorialHelper_TutorialGamePlayHideComplete(object sender, EventArgs eventArgs)
    {

        Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.LevelSuccess, 0f, false);
        TutorialScreenController.Hide();
        TutorialGamePlayHelper.TutorialGamePlayHideComplete -= TutorialHelper_TutorialGamePlayHideComplete;
        OnTutorialComplete(EventArgs.Empty);
        Debug.Log("TutorialHelper_TutorialGamePlayHideComplete");
    }
    /// <summary>
    /// Position in TileController's solution sequence. Only a swipe that matches the current step
    /// advances it, in SwipeDone.
    /// </summary>
    private int solutionPlayindIndex;
    private void Update()
    {
        // Press handling. In the page phase a press advances the pages; in the demo phase it
        // records the tile under the pointer and the start point.
        if (Input.GetMouseButtonDown(0))
        {
            if (!isActive)
            {
                return;
            }

            if (TutorialHelper.Length==0)
            {
                return;
            }
            if (!isInputActive)
            {
                return;
            }
            if (!gamePlayDemo)
            {
                // On the first tap, while still on page 0, the overlay's maxTween is set to 0.3
                // before it is shown.
                if (index == 0)
                {
                    MaterialTweenAlpha.maxTween = 0.3f;
                    MaterialTweenAlpha.Show();
                }
                // Handles any page except the last: the current page is hidden, the next page is
                // shown, and input waits for its show-complete. For example, with 3 pages, taps at
                // index 0 and index 1 advance the pages, and the tap at index 2 takes the branch
                // below.
                if (index < TutorialHelper.Length - 1)
                {
                    isInputActive = false;
                    TutorialScreenController.HideTouchIndicator();
                    TutorialHelper[index].Hide();
                    index++;
                    TutorialHelper[index].Show();
                    TutorialHelper[index].TutorialHelperShowComplete += TutorialHelper_TutorialHelperShowComplete;
                    Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.ButtonClick, 0f, false);

                }
                else if (index == TutorialHelper.Length - 1)
                {
                    // Handles the last page: it is hidden, and the gameplay phase starts from its
                    // hide-complete event.
                    isInputActive = false;
                    TutorialHelper[index].Hide();
                    TutorialScreenController.HideTouchIndicator();
                    TutorialHelper[index].TutorialHelperHideComplete += TutorialHelper_TutorialHelperHideComplete;
                    Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.ButtonClick, 0f, false);
                }
            }

            // This is a separate check from the page branch, but gamePlayDemo does not change in
            // that branch, so only one of the two runs for a given press.
            if (gamePlayDemo)
            {
                SelectedTile = null;
                // A ray with zero direction tests only the point under the cursor against 2D
                // colliders.
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null)
                {
                    SelectedTile = hit2D.collider.GetComponent<Tile>();
                    touchStartPoint = hit2D.point;
                }
            }

            Debug.Log("Touch Down Handler");
        }

        // Release handling. It only has an effect when the matching press selected a tile.
        if (Input.GetMouseButtonUp(0))
        {

            if (!isActive)
            {
                return;
            }

            if (TutorialHelper.Length == 0)
            {
                return;
            }
            if (!isInputActive)
            {
                return;
            }
            {
                if (SelectedTile != null)
                {
                    touchEndPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    var dist = (touchStartPoint - touchEndPoint).magnitude;
                    // A movement of 0.01 world units or less counts as a tap, not a swipe.
                    if (dist > 0.01f)
                    {
                        swipeDirection = SwipeDirection.SwipeRight;
                        Vector2 dir = Vector2.zero;
                        Vector2 sw = touchEndPoint - touchStartPoint;
                        // The larger axis decides the direction. For example, sw=(0.5,-0.2) gives
                        // dir=(1,0), which is SwipeRight, and sw=(0.1,-0.3) gives dir=(0,-1),
                        // which is SwipeBottom. When |x| equals |y|, the vertical axis is used.
                        if (Mathf.Abs(sw.x) > Mathf.Abs(sw.y))
                        {
                            dir = Vector2.right * Mathf.Sign(sw.x);
                        }
                        else
                        {
                            dir = Vector2.up * Mathf.Sign(sw.y);
                        }
                        if (dir.x != 0)
                        {
                            if (dir.x > 0)
                            {
                                swipeDirection = SwipeDirection.SwipeRight;
                            }
                            else
                            {
                                swipeDirection = SwipeDirection.SwipeLeft;
                            }
                        }

                        if (dir.y != 0)
                        {
                            if (dir.y > 0)
                            {
                                swipeDirection = SwipeDirection.SwipeTop;
                            }
                            else
                            {
                                swipeDirection = SwipeDirection.SwipeBottom;
                            }
                        }
                        SwipeDone();
                    }
                }

                Debug.Log("Touch Up Handler");
            }
        }


    }

    /// <summary>
    /// Starts the scale tween on the tile of the current solution step, then places the direction
    /// indicator between that tile and its neighbour in the step's direction. The x and y positions
    /// are the sum of the two tiles' coordinates divided by 20, plus small offsets. For example,
    /// tiles at x=10 and x=20 give 1.5, plus 0.01 for a right swipe, and y always gets -0.02.
    /// </summary>
    private void ShowDirectioIndicator()
    {
        SolutionData solutionData = TileController.GetSolutionDataForindex(solutionPlayindIndex);
        solutionData.Tile.GetComponent<TweenScale>().enabled = true;
        Tile motherTile = solutionData.Tile;
        Tile childTile = solutionData.Tile;
        float extraX =0f;
        float extraY = -0.02f;
        switch (solutionData.SwipeDirection)
        {
           case SwipeDirection.SwipeRight:
                childTile = solutionData.Tile.RightTile;
                extraX = 0.01f;
                break;
            case SwipeDirection.SwipeLeft:
                childTile = solutionData.Tile.LeftTile;
                break;
            case SwipeDirection.SwipeTop:
                childTile = solutionData.Tile.TopTile;
                break;
            case SwipeDirection.SwipeBottom:
                childTile = solutionData.Tile.BottomTile;
                break;
        }
        Vector3 posMother = solutionData.Tile.transform.position;
        Vector3 posChild = childTile.transform.position;

        Vector3 middlePos = new Vector3((posMother.x + posChild.x)/20f + extraX, (posMother.y + posChild.y)/20f + extraY, posMother.z);
        TutorialScreenController.ShowDirectionIndicator(middlePos, solutionData.SwipeDirection,motherTile.TileColour,childTile.TileColour);
    }
    /// <summary>
    /// Applies only a swipe that matches the current solution step. Input stays off until
    /// TileMovementComplete arrives, and a swipe that does not match is ignored with input left on.
    /// </summary>
    private void SwipeDone()
    {
        if (TileController.SwipeMovementMatchWithSolutionAtIndex(solutionPlayindIndex, SelectedTile, swipeDirection))
        {
            isInputActive = false;
            SolutionData solutionData = TileController.GetSolutionDataForindex(solutionPlayindIndex);
            solutionData.Tile.GetComponent<TweenScale>().enabled = false;
            solutionPlayindIndex++;
            TutorialScreenController.HideDirectionIndicator();
            TileController.SwipeOnTile(SelectedTile, swipeDirection);
        }
    }

    /// <summary>
    /// Ends the demo phase: it drops both tile subscriptions and hides the gameplay helper, then
    /// waits for its hide-complete event.
    /// </summary>
    protected void TileController_LevelComplete(object sender, LevelCompleteEventArgs eventArgs)
    {
        TileController.LevelComplete -= TileController_LevelComplete;
        TileController.TileMovementComplete -= TileController_TileMovementComplete;
        TutorialGamePlayHelper.Hide();
        TutorialGamePlayHelper.TutorialGamePlayHideComplete += TutorialHelper_TutorialGamePlayHideComplete;
    }
    /// <summary>
    /// After each applied move, this shows the indicator for the next step and turns input back on.
    /// </summary>
    protected void TileController_TileMovementComplete(object sender, EventArgs eventArgs)
    {
        ShowDirectioIndicator();
        isInputActive = true;
    }
}
