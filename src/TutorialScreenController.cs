/*
 * Tutorial screen layer. It shows and hides through a TweeenHelper, passes calls on to the touch
 * and direction indicators, and on start displays the number of remaining moves as two digit
 * sprites.
 */
using UnityEngine;

public class TutorialScreenController : MonoBehaviour
{
    public TweeenHelper CurrentTweeenHelper;
    public UI2DSprite SingleeDigit;
    public UI2DSprite DoubleDigit;

    public TouchIndicator TouchIndicator;

    public DirectionIndicator DirectionIndicator;


    public Sprite[] DigitSprites;


    public void Show()
    {
        CurrentTweeenHelper.Show();
    }

    public void Hide()
    {
        CurrentTweeenHelper.Hide();  
    }
    // Use this for initialization
    void Start()
    {
        // remaining = TargetCount - CurrentMoveCount, which is split into tens and units. For
        // example, 17 gives sprite 1 for DoubleDigit and sprite 7 for SingleeDigit. The count must
        // be from 0 to 99 and DigitSprites must cover those digits.
        int count = Singleton<LevelDataHelper>.Instance.TargetCount - Singleton<LevelDataHelper>.Instance.CurrentMoveCount;
        DoubleDigit.sprite2D = DigitSprites[count/10];
        SingleeDigit.sprite2D = DigitSprites[count%10];
    }
    

    public void ShowTouchIndicator()
    {
        TouchIndicator.ShowTouchIndicator();
    }
    public void HideTouchIndicator()
    {
        TouchIndicator.HideTouchIndicator();
    }
    public void ShowDirectionIndicator(Vector3 pos, SwipeDirection direction, Puralax.TileColour.TileColour fromColor, Puralax.TileColour.TileColour toColor)
    {
        DirectionIndicator.ShowDirectionIndicator(pos, direction, fromColor, toColor);
    }
    public void HideDirectionIndicator()
    {
        DirectionIndicator.HideDirectionIndicator();
    }
}
