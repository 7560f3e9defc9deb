/*
 * A tutorial page used for the gameplay phase. Its Show and Hide drive whichever of the three
 * tweens are assigned, and it reports the end of the info tween's show and hide as its own
 * TutorialGamePlayShowComplete and TutorialGamePlayHideComplete events. Only InfoTweenHelper's
 * timing decides when these events fire, so without it neither event is raised.
 */
using System;
using UnityEngine;

public class TutorialGamePlayHelper : TutorialHelper
{

    public TileController TileController;


    public event EventHandler<EventArgs> TutorialGamePlayShowComplete;

    protected void OnTutorialGamePlayShowComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TutorialGamePlayShowComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }

    public event EventHandler<EventArgs> TutorialGamePlayHideComplete;

    protected void OnTutorialGamePlayHideComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TutorialGamePlayHideComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }
    bool OnceDemoPlay = false;
    int PlayingSolutionIndex;

    /// <summary>
    /// It subscribes after starting the tween. This works because TweeenHelper raises its
    /// completion from a coroutine, after waiting for the delay and duration.
    /// </summary>
    public override void Show()
    {
        if (InfoTweenHelper != null)
        {
            InfoTweenHelper.Show();
            InfoTweenHelper.TweeenHelperShowComplete += InfoTweenHelper_TweeenHelperShowComplete;
        }

        if (SpriteTweenAlpha!= null)
        {
            SpriteTweenAlpha.Show();
        }
        if (MaterialTweenAlpha != null)
        {
            MaterialTweenAlpha.Show();
        }

    }
    public override void Hide()
    {

        if (InfoTweenHelper != null)
        {
            InfoTweenHelper.Hide();
            InfoTweenHelper.TweeenHelpertHideComplete += InfoTweenHelper_TweeenHelpertHideComplete;
        }

        if (SpriteTweenAlpha != null)
        {
            SpriteTweenAlpha.Hide();
        }
        if (MaterialTweenAlpha != null)
        {
            MaterialTweenAlpha.Hide();
        }
    }
    /// <summary>
    /// Unsubscribes before raising the event, so each show raises the event once and repeated Show
    /// calls do not pile up handlers.
    /// </summary>
    protected void InfoTweenHelper_TweeenHelperShowComplete(object sender, EventArgs eventArgs)
    {
        InfoTweenHelper.TweeenHelperShowComplete -= InfoTweenHelper_TweeenHelperShowComplete;
        OnTutorialGamePlayShowComplete(EventArgs.Empty);
    }
    protected void InfoTweenHelper_TweeenHelpertHideComplete(object sender, EventArgs eventArgs)
    {
        InfoTweenHelper.TweeenHelpertHideComplete -= InfoTweenHelper_TweeenHelpertHideComplete;
        OnTutorialGamePlayHideComplete(EventArgs.Empty);
    }
}
