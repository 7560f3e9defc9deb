/*
 * Base class for alpha fade components. It declares show/hide completion events, public state
 * fields that subclass update loops read, and virtual show/hide methods that do nothing here.
 * maxTween and minTween are the limits a subclass fades to, with defaults of 1 and 0.2.
 */
using System;
using UnityEngine;

public class TweenAlphaBase : MonoBehaviour
{

    public event EventHandler<EventArgs> TweenAlphaObjectShowComplete;

    protected void OnTweenAlphaObjectShowComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TweenAlphaObjectShowComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }

    public event EventHandler<EventArgs> TweenAlphaObjectHideComplete;

    protected void OnTweenAlphaObjectHideComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TweenAlphaObjectHideComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }

    /// <summary>
    /// In UISpriteTweenAlpha, _show picks the fade direction and _isActive tells Update whether a
    /// fade is running. Both are set by the show/hide methods.
    /// </summary>
    [HideInInspector]
    public bool _show;
    [HideInInspector]
    public bool _isActive;
    /// <summary>
    /// TutorialController sets maxTween to 0.3 before showing the overlay. UISpriteTweenAlpha's
    /// HideFully lowers minTween to 0, and its Hide resets it to 0.2.
    /// </summary>
    [HideInInspector]
    public float maxTween = 1f;
    [HideInInspector]
    public float minTween = 0.2f;

    public virtual void SetDummyMaterial()
    {
        
    }
    public virtual void SetOrginalMaterial()
    {

    }
    public virtual void Show()
    {

    }

    public virtual void ShowWithOutDelay()
    {

    }

    public virtual void Hide()
    {

    }
    public virtual void HideWithOutDelay()
    {

    }
    public virtual void HideFully()
    {

    }
    public virtual void HideFullyWithOutDelay()
    {

    }
}
