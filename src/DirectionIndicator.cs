/*
 * Slider-based arrow shown over a tile to preview a swipe. It is placed and rotated for the swipe
 * direction, and its two colours come from the source and target tiles. Each frame the fill
 * follows the progress of the tween.
 */
using UnityEngine;
using TileColour = Puralax.TileColour;

public class DirectionIndicator : MonoBehaviour {

    public UISlider Slider;
    public UISliderColors SliderColour;
    public TweenPosition CurrentTweenPosition;

    void Update(){

        // tweenFactor runs from 0 to 1, so the fill grows as the tween plays.
        Slider.value = CurrentTweenPosition.tweenFactor;
    }

    public void ShowDirectionIndicator(Vector3 pos, SwipeDirection direction, TileColour.TileColour fromColor, TileColour.TileColour toColor){

        gameObject.transform.position = pos;

        // Only SwipeRight and SwipeBottom set a rotation. Any other direction keeps the angle the
        // object already had.
        switch(direction) {
            case SwipeDirection.SwipeRight:
                gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                break;

            case SwipeDirection.SwipeBottom:
                gameObject.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                break;
        }

        gameObject.SetActive(true);

        // A source colour matching no case, Blank included, stays white.
        Color FromColor = Color.white;
        switch(fromColor) {
            case TileColour.TileColour.Red:
                FromColor = Color.red;
                break;

            case TileColour.TileColour.Green:
                FromColor = Color.green;
                break;

            case TileColour.TileColour.Blue:
                // A lighter blue (0, 180/255, 1) is used instead of Color.blue. The same value is
                // used for the target.
                FromColor = new Color(0f, 180f / 255f, 1f);
                break;

            case TileColour.TileColour.Yellow:
                FromColor = Color.yellow;
                break;

            default:
                break;
        }
        SliderColour.colors[0] = FromColor;

        switch(toColor) {
            case TileColour.TileColour.Red:
                SliderColour.colors[1] = Color.red;
                break;

            case TileColour.TileColour.Green:
                SliderColour.colors[1] = Color.green;
                break;

            case TileColour.TileColour.Blue:
                SliderColour.colors[1] = new Color(0f, 180f/255f, 1f);
                break;

            case TileColour.TileColour.Yellow:
                SliderColour.colors[1] = Color.yellow;
                break;

            // A Blank target repeats the source colour, so the gradient is flat. Target values
            // matching no case leave colors[1] unchanged.
            case TileColour.TileColour.Blank:
                SliderColour.colors[1] = FromColor;
                break;
        }
    }

    public void HideDirectionIndicator(){

        gameObject.SetActive(false);
    }
}
