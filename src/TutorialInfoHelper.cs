using System;
using UnityEngine;

/// <summary>
/// Tutorial info panel: plays its tween and fades as the gameplay panel does, and raises the base's
/// show and hide completion events when the tween completes.
/// </summary>
public class TutorialInfoHelper : TutorialGamePlayHelper
{
    void Awake()
    {
        TutorialGamePlayShowComplete += TutorialInfoHelper_TutorialGamePlayShowComplete;
        TutorialGamePlayHideComplete += TutorialInfoHelper_TutorialGamePlayHideComplete;
    }

    void TutorialInfoHelper_TutorialGamePlayShowComplete(object sender, EventArgs eventArgs)
    {
        OnTutorialHelperShowComplete(eventArgs);
    }

    void TutorialInfoHelper_TutorialGamePlayHideComplete(object sender, EventArgs eventArgs)
    {
        OnTutorialHelperHideComplete(eventArgs);
    }
}
