/*
 * Enums naming UI buttons, scenes and screens. Their members take implicit values counting up from
 * zero, so inserting or reordering members shifts every later value.
 */
using DallaTec.PanelButton;
using UnityEngine;

namespace DallaTec.PanelButton
{
    public enum iButton
    {
        Close,
        Play,
        Music,
        Effects,
        DallaTec,
        Level,
        BackTrack,
        Pause,
        Home,
        Restart,
        Solution,
        Resume,
        Next,
        FacebookLike,
        Twitter,
        GameReview,
        Upgrade,
        UnLockAdd,
        SolutionAdd,
        Ok,
        Cancel,
        Yes,
        No,
        DevTool,
        Reset,
        iAd,
        DeadEnd,
        Locked,
        UnLocked
    }

    public enum iScene
    {
        Splash,
        Home,
        LevelSelection,
        Game,
    }

    /// <summary>
    /// Splash (0) and LevelSelection (2) hold the same values as in iScene; the other names differ.
    /// </summary>
    public enum iScreen
    {
        Splash,
        MainMenu,
        LevelSelection,
        HUD,
        Pause,
        GameOver,
        Inventry,
        Message,
        DevTool
    }
}
