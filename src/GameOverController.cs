/*
 * Shows the end-of-level screen, choosing the success or failure group, the title text and the
 * sound from the scenario. It also forwards unlock and solution-indicator refresh calls to the
 * LockedLevelController and SolutionIndicator fields, which must both be assigned before those
 * calls.
 */
using UnityEngine;
using Audio.AudioClips;

public class GameOverController : ScreenHelper
{
    public UILabel GameOverText;
    public GameObject SuccessGroup;
    public GameObject FailerGroup;
    public UIButton NextButton;
    public SolutionIndicator SolutionIndicator;
    public LockedLevelController LockedLevelController;

    /// <summary>
    /// isFirstTime only picks between the two success titles; failure scenarios ignore it.
    /// </summary>
    public void Show(LevelCompleteScenario Scenario, bool isFirstTime = true)
    {
        // Both groups are hidden first so only the one enabled below is visible; a scenario not
        // listed leaves both hidden and the text as it was, but the screen is still shown.
        SuccessGroup.SetActive(false);
        FailerGroup.SetActive(false);
        switch (Scenario)
        {
            case LevelCompleteScenario.LevelSuccess:
                if (isFirstTime)
                    GameOverText.text = "Unlocked New";
                else
                    GameOverText.text = "Already Unlocked";
                SuccessGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelSuccess);
                // Next is disabled only on the last level (72) and enabled on any other success.
                if (Singleton<GameData>.Instance.GetCurrentLevel() == GameData.MaximumLevel)
                {
                    NextButton.isEnabled = false;
                }
                else
                {
                    NextButton.isEnabled = true;
                }
                break;
            // Unlike LevelSuccess, this case leaves NextButton in whatever state it had before.
            case LevelCompleteScenario.LevelSucessWithAutoPlay:
                if (isFirstTime)
                    GameOverText.text = "Unlocked New";
                else
                    GameOverText.text = "Already Unlocked";
                SuccessGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelSuccess);
                break;
            case LevelCompleteScenario.LevelFailedCounterComplete:
                GameOverText.text = "No  More  Moves";
                FailerGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelFailed);
                break;
            case LevelCompleteScenario.LevelFailedMovementStuck:
                GameOverText.text = "No  More  Moves";
                FailerGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelFailed);
                break;
            case LevelCompleteScenario.LevelFailedTimmerComplete:
                GameOverText.text = "Time  Out";
                FailerGroup.SetActive(true);
                Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.LevelFailed);
                break;
        }
        // The screen is shown only after the text, groups and sound are set.
        base.Show();
    }

    /// <summary>
    /// The overrides below only forward to ScreenHelper and add no behaviour.
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public override void HideWithOutDelay()
    {
        base.HideWithOutDelay();
    }

    /// <summary>
    /// These unlock methods delegate directly to LockedLevelController without any checks here.
    /// </summary>
    public void UnLockCurrentLevel()
    {
        LockedLevelController.UnLockCurrentLevel();
    }

    public void UnLockAllLevelIndex()
    {
        LockedLevelController.UnLockAllLevelIndex();
    }

    public void UnLockLevelIndex(int levelIndex)
    {
        LockedLevelController.UnLockLevelIndex(levelIndex);
    }


    /// <summary>
    /// Delegates to SolutionIndicator so it can redraw after the solution count changes.
    /// </summary>
    public void RefreshSolutionIndicator()
    {
        SolutionIndicator.RefreshSolutionIndicator();
    }
}
