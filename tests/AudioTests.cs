// Tests of the audio pool, the music and effects mute toggles and the buttons' sounds.
using Audio.AudioClips;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the audio pool through AudioPlayerController.Instance and the player's clicks, then reads
/// the result back from what Show prints: the number of child sources, which clip each plays and
/// whether it is muted. The second test restarts the engine partway through without clearing the
/// saved preferences, so the effects toggle is checked across a restart.
/// </summary>
public class AudioTests : GameTest
{
    [Fact]
    public void AFinishedEffectsSourceIsReusedButLoopingMusicIsNot()
    {
        StartAtHome();
        AudioPlayerController audio = AudioPlayerController.Instance;
        audio.PlayClip(AudioClipRef.LevelSuccess);
        audio.PlayClip(AudioClipRef.ButtonClick);
        // Three sources: the two effects just played and a third that the later show reveals as
        // GameMusic.
        Assert.Equal(3, audio.transform.childCount);

        // The count holding at three after this wait and two more clips means the two finished
        // effect sources were reused, while the music source kept playing GameMusic.
        Run("wait 70");
        audio.PlayClip(AudioClipRef.GameStart);
        audio.PlayClip(AudioClipRef.TileMovement);
        Assert.Equal(3, audio.transform.childCount);
        string shown = Show();
        Assert.Contains("plays GameMusic", shown);
        Assert.Contains("plays GameStart", shown);
        Assert.Contains("plays TileMovement", shown);
    }

    [Fact]
    public void MutingEffectsMutesThePlayingAndNextEffectButNotMusicAndHoldsAfterRestart()
    {
        StartAtHome();
        AudioPlayerController.Instance.PlayClip(AudioClipRef.LevelSuccess);
        // The click's own ButtonClick is the next effect, so it shows as muted too, while the
        // music stays unmuted.
        Player.Click("Effects");
        string shown = Show();
        Assert.Contains("Effects Off [Effects Off]", shown);
        Assert.Contains("plays LevelSuccess (muted)", shown);
        Assert.Contains("plays ButtonClick (muted)", shown);
        Assert.DoesNotContain("GameMusic (muted)", shown);

        // Errors from the first run are checked here, ahead of the Reset, because Dispose checks
        // only once at the end.
        Assert.Empty(Engine.Errors);
        // PrefsFile is deleted only in the constructor, so the restarted program reads the muted
        // setting saved by the first run.
        Engine.Reset();
        StartAtHome();
        AudioPlayerController.Instance.PlayClip(AudioClipRef.LevelSuccess);
        shown = Show();
        Assert.Contains("Effects Off [Effects Off]", shown);
        Assert.Contains("plays LevelSuccess (muted)", shown);
        Assert.Contains("plays GameMusic", shown);
        Assert.DoesNotContain("GameMusic (muted)", shown);

        Player.Click("Effects");
        shown = Show();
        Assert.Contains("Effects On [Effects On]", shown);
        Assert.DoesNotContain("(muted)", shown);
    }

    [Fact]
    public void AClickOnAnEnabledButtonPlaysItsSoundAndOnADisabledOneNothing()
    {
        StartAtHome();
        Engine.Open(4);
        Engine.Frame();
        // The tap starts the level, and with no move made yet Back is disabled.
        Run("tap");
        Assert.Contains("Back (button, disabled)", Show());

        // A click on the disabled Back must play nothing, while Pause plays the default
        // ButtonClick.
        Player.Click("Back");
        Assert.DoesNotContain("plays ButtonClick", Show());
        Player.Click("Pause");
        Assert.Contains("plays ButtonClick", Show());
        // Changing the clip on the button's UIEventSound changes what its next click plays.
        Player.Find("Resume").GetComponent<UIEventSound>().audioClipRef = AudioClipRef.GameStart;
        Player.Click("Resume");
        Assert.Contains("plays GameStart", Show());
    }
}
