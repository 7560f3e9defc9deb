/*
 * Base class for a tutorial page. It holds optional tweens and show/hide completion events, which
 * subclasses raise through the protected On methods. Show and Hide do nothing here, so the events
 * only fire when a subclass overrides them and raises them.
 */
using System;
using UnityEngine;

public class TutorialHelper : MonoBehaviour
{

    public TweeenHelper InfoTweenHelper;
    public SpriteTweenAlpha SpriteTweenAlpha;
    public MaterialTweenAlpha MaterialTweenAlpha;

    public event EventHandler<EventArgs> TutorialHelperShowComplete;
    public event EventHandler<EventArgs> TutorialHelperHideComplete;

    public virtual void Show()
    {
    }
    public virtual void Hide()
    {
    }
    protected void OnTutorialHelperShowComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TutorialHelperShowComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }
    protected void OnTutorialHelperHideComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TutorialHelperHideComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }
}
