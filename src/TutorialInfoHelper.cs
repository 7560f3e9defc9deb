using System;
using UnityEngine;

/// <summary>
/// Tutorial info panel: plays its tween and fades on Show and Hide, and raises the base's show and
/// hide completion events when the tween completes.
/// </summary>
public class TutorialInfoHelper : TutorialHelper
{
    public override void Show()
    {
        if (InfoTweenHelper != null)
        {
            InfoTweenHelper.Show();
            InfoTweenHelper.TweeenHelperShowComplete += InfoTweenHelper_TweeenHelperShowComplete;
        }

        if (SpriteTweenAlpha != null)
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

    protected void InfoTweenHelper_TweeenHelperShowComplete(object sender, EventArgs eventArgs)
    {
        InfoTweenHelper.TweeenHelperShowComplete -= InfoTweenHelper_TweeenHelperShowComplete;
        OnTutorialHelperShowComplete(EventArgs.Empty);
    }

    protected void InfoTweenHelper_TweeenHelpertHideComplete(object sender, EventArgs eventArgs)
    {
        InfoTweenHelper.TweeenHelpertHideComplete -= InfoTweenHelper_TweeenHelpertHideComplete;
        OnTutorialHelperHideComplete(EventArgs.Empty);
    }
}
