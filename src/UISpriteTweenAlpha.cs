using System;
using UnityEngine;

/// <summary>
/// Fades a UIPanel at 2 alpha per second toward maxTween or minTween, then stops and raises the
/// matching event.
/// </summary>
public class UISpriteTweenAlpha : TweenAlphaBase
{
    public UIPanel UISpriteTweenPanel;
    // Update is called once per frame
    void Update()
    {
        if (!_isActive)
        {
            return;
        }

        if (_show)
        {
            // The value is clamped only once it has passed the limit, so reaching exactly maxTween
            // can take one extra frame; the exact equality check then fires.
            UISpriteTweenPanel.alpha = UISpriteTweenPanel.alpha > maxTween ? maxTween : UISpriteTweenPanel.alpha + Time.deltaTime * 2;
            if (UISpriteTweenPanel.alpha == maxTween)
            {
                _isActive = false;
                OnTweenAlphaObjectShowComplete(EventArgs.Empty);
            }
        }
        else
        {
            UISpriteTweenPanel.alpha = UISpriteTweenPanel.alpha < minTween ? minTween : UISpriteTweenPanel.alpha - Time.deltaTime * 2;
            if (UISpriteTweenPanel.alpha == minTween)
            {
                _isActive = false;
                OnTweenAlphaObjectHideComplete(EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Show sprite with delay only and fire OnTweenAlphaObjectShowComplete(EventArgs.Empty);
    /// </summary>
    public override void Show()
    {
        _isActive = true;
        _show = true;
    }

    /// <summary>
    /// Show sprite with out delay only
    /// </summary>
    public override void ShowWithOutDelay()
    {
        // Sets alpha to 1 regardless of maxTween and raises no event.
        _isActive = false;
        UISpriteTweenPanel.alpha = 1;
    }
    /// <summary>
    /// Hide sprite with delay only and fire OnTweenAlphaObjectHideComplete(EventArgs.Empty);
    /// </summary>
    public override void Hide()
    {
        _isActive = true;
        _show = false;
        // Resets the 0.2 floor in case HideFully lowered it to 0.
        minTween = 0.2f;
    }
    /// <summary>
    /// Hide sprite with out delay only 
    /// </summary>
    public override void HideWithOutDelay()
    {
        _isActive = false;
        UISpriteTweenPanel.alpha = 0;
    }
    /// <summary>
    /// Hide sprite with delay only and fire OnTweenAlphaObjectHideComplete(EventArgs.Empty);
    /// </summary>
    public override void HideFully()
    {
        _isActive = true;
        _show = false;
        minTween = 0;
    }
    /// <summary>
    /// Hide sprite with out delay only 
    /// </summary>
    public override void HideFullyWithOutDelay()
    {
        _isActive = false;
        minTween = 0;
        UISpriteTweenPanel.alpha = 0;
    }
}
