/*
 * Moves the object once, at start, to a screen edge or corner point converted to world space. It
 * then shifts the object by an offset given in pixels or in world units. The object's own z is
 * kept, so only x and y change.
 */
using Assets.Scripts.Common;
using UnityEngine;

public class ObjectAlignment : MonoBehaviour {
    public Allignment Allignment;
    public Offset XOffset;
    public Offset YOffset;
    public float XOffsetValue;
    public float YOffsetValue;

	// Use this for initialization
	void Start () {
        Vector3 position = transform.position;
        // An unlisted alignment keeps the current position, so only the offset is applied.
        switch (Allignment)
        {
            case Allignment.MidddleLeft:
                position = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height / 2f));
                break;
            case Allignment.MiddleRight:
                position = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height / 2f));
                break;
            case Allignment.TopCenter:
                position = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width / 2f, Screen.height));
                break;
            case Allignment.BottomCenter:
                position = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width / 2f, 0));
                break;
            case Allignment.BottomLeft:
                position = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
                break;
            case Allignment.BottomRight:
                position = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));
                break;
            default:
                Debug.Log("Allignment  Default Case  Triggered");
                break;

        }
        // InPixel adds (XOffsetValue, YOffsetValue) screen pixels as a world distance; InUnit adds
        // the raw values as world units.
        Vector3 pixelOffset = Camera.main.ScreenToWorldPoint(new Vector3(XOffsetValue , YOffsetValue , 0)) - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
        Vector3 unitOffset = new Vector3(XOffsetValue, YOffsetValue, 0);

        // Only YOffset selects the mode, and it applies both the x and y values. An unlisted mode
        // adds nothing.
        switch (YOffset)
        {
            case Offset.InPixel:
                position = position + pixelOffset;
                break;
            case Offset.InUnit:
                position = position + unitOffset;
                break;
        }
        // The converted point's z comes from the camera conversion, so the object's original z is
        // put back.
        position.z = transform.position.z;
        transform.position = position;
	}
}
