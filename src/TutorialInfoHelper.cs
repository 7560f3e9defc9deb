using UnityEngine;

/// <summary>
/// Tutorial info panel: plays its tween and fades as the gameplay panel does, and raises the base's
/// show and hide completion events when the tween completes.
/// </summary>
public class TutorialInfoHelper : TutorialGamePlayHelper
{
    void Awake()
    {
        TutorialGamePlayShowComplete += (sender, eventArgs) => OnTutorialHelperShowComplete(eventArgs);
        TutorialGamePlayHideComplete += (sender, eventArgs) => OnTutorialHelperHideComplete(eventArgs);
    }
}
