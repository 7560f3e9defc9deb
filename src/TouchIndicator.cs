/*
 * While the object is active, the first left-button press raises TouchIndicatorInterfier once;
 * later presses are ignored until ShowTouchIndicator clears the flag and activates the object
 * again, which also lets Update run again.
 */
using System;
using UnityEngine;

/// <summary>
/// "Touch to start" prompt: while shown, the first touch raises TouchIndicatorInterfier.
/// </summary>
public class TouchIndicator : MonoBehaviour
{
    public event EventHandler<EventArgs> TouchIndicatorInterfier;

    protected void OnTouchIndicatorInterfier(EventArgs args)
    {
        EventHandler<EventArgs> handler = TouchIndicatorInterfier;
        if (handler != null)
        {
            handler(this, args);
        }
    }

    /// <summary>
    /// Set by the first press and cleared only by ShowTouchIndicator, so each showing raises the
    /// event once.
    /// </summary>
    private bool isTouched;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !isTouched)
        {
            isTouched = true;
            Debug.Log("Touch Indicator Touched");
            OnTouchIndicatorInterfier(EventArgs.Empty);
        }
    }

    public void ShowTouchIndicator()
    {
        isTouched = false;
        gameObject.SetActive(true);
    }

    public void HideTouchIndicator()
    {
        gameObject.SetActive(false);
    }
}
