/*
 * Runs the in-round HUD panel. Depending on LevelDataHelper's CurrentPlayMode, it shows either a
 * timer or a two-digit remaining-moves counter, and it enables or disables the BackTrack and Pause
 * buttons. Show starts the Timer, while Hide and Disabled pause it and Enabled resumes it. Refresh
 * redraws the counter as TargetCount minus CurrentMoveCount. When the Timer completes, the HUD
 * raises TimmerExpired with the timer-failed scenario.
 */
using UnityEngine;
using System;

public class HUDController : ScreenHelper 
{
    public Timer Timer;
    public GameObject Counter;
    public UIButton BackTrackBtn;
    public UIButton PauseBtn;
    public UI2DSprite SingleeDigit;
    public UI2DSprite DoubleDigit;
    public Sprite[] DigitSprites;

    public UIPanel BottomPanel;

    /// <summary>
    /// Raised with LevelFailedTimmerComplete when the Timer finishes; it is connected only in timer
    /// mode.
    /// </summary>
    public event EventHandler<LevelCompleteEventArgs> TimmerExpired;

    /// <summary>
    /// The Timer handler is attached only when the mode at Start is TimerMode, and OnDestroy
    /// removes it under the same check.
    /// </summary>
    void Start()
    {
        switch (Singleton<LevelDataHelper>.Instance.CurrentPlayMode)
        {
            case GamePlayMode.TimerMode:
                Counter.gameObject.SetActive(false);
                Timer.TimerComplete += Timer_TimerComplete;
                break;
            case GamePlayMode.CountMode:
                Counter.gameObject.SetActive(true);
                break;
        }
    }

    void OnDestroy()
    {
        switch (Singleton<LevelDataHelper>.Instance.CurrentPlayMode)
        {
            case GamePlayMode.TimerMode:
                Timer.TimerComplete -= Timer_TimerComplete;
                break;
        }
    }

    /// <summary>
    /// Redraws the digits first, then configures the panel by mode. Mode None, which ApplaySolution
    /// sets for auto-play, re-enables both buttons and dims BottomPanel to 0.5 alpha.
    /// </summary>
    public override void Show()
    {
        Refresh();
        switch (Singleton<LevelDataHelper>.Instance.CurrentPlayMode)
        {
            case GamePlayMode.TimerMode:
                Timer.Show();
                Timer.StartTimer();
                Counter.gameObject.SetActive(false);
                BottomPanel.alpha = 1;
                break;
            case GamePlayMode.CountMode:
                Timer.Hide();
                Counter.gameObject.SetActive(true);
                BottomPanel.alpha = 1;
                break;
            case GamePlayMode.None:
                Timer.Hide();
                Counter.gameObject.SetActive(true);
                BackTrackBtn.isEnabled = true;
                PauseBtn.isEnabled = true;
                BottomPanel.alpha = 0.5f;
                break;
        }
        base.Show();
    }

    /// <summary>
    /// Unlike Show, this resumes the timer instead of starting it and leaves the buttons and
    /// BottomPanel alpha unchanged.
    /// </summary>
    public override void ShowWithOutDelayAndDuration()
    {
        switch (Singleton<LevelDataHelper>.Instance.CurrentPlayMode)
        {
            case GamePlayMode.TimerMode:
                Timer.Show();
                Timer.ResumeTimer();
                Counter.gameObject.SetActive(false);
                break;
            case GamePlayMode.CountMode:
                Timer.Hide();
                Counter.gameObject.SetActive(true);
                break;
            case GamePlayMode.None:
                Timer.Hide();
                Counter.gameObject.SetActive(true);
                break;
        }
        Refresh();
        base.ShowWithOutDelayAndDuration();
    }

    public override void Hide()
    {
        Timer.PauseTimer();
        base.Hide();
    }

    public override void HideWithOutDelay()
    {
        Timer.PauseTimer();
        base.HideWithOutDelay();
    }

    /// <summary>
    /// Pauses the timer and disables both buttons; Enabled reverses exactly these steps.
    /// </summary>
    public void Disabled()
    {
        Timer.PauseTimer();
        BackTrackBtn.isEnabled = false;
        PauseBtn.isEnabled = false;
    }

    public void Enabled()
    {
        Timer.ResumeTimer();
        BackTrackBtn.isEnabled = true;
        PauseBtn.isEnabled = true;
    }

    /// <summary>
    /// Splits the remaining moves into a tens sprite and a units sprite, so DigitSprites is indexed
    /// 0 to 9. For example, TargetCount 15 and CurrentMoveCount 3 give 12, which shows sprite 1
    /// then sprite 2. A correct display needs a count from 0 to 99.
    /// </summary>
    public void Refresh()
    {
        int count = Singleton<LevelDataHelper>.Instance.TargetCount - Singleton<LevelDataHelper>.Instance.CurrentMoveCount;
        DoubleDigit.sprite2D = DigitSprites[count / 10];
        SingleeDigit.sprite2D = DigitSprites[count % 10];

        // In auto-play, the BackTrack state set by Show is kept.
        if (Singleton<LevelDataHelper>.Instance.CurrentGamePlayType == GamePlayType.AutoPlay)
            return;

        // BackTrack is enabled only after at least one move has been made.
        if (Singleton<LevelDataHelper>.Instance.CurrentMoveCount <= 0)
        {
            BackTrackBtn.isEnabled = false;

        }
        else
        {
            BackTrackBtn.isEnabled = true;
        }
    }

    protected void OnTimmerExpired(LevelCompleteEventArgs args)
    {
        if (TimmerExpired != null)
        {
            TimmerExpired(this, args);
        }
    }

    protected void Timer_TimerComplete(object sender, System.EventArgs eventArgs)
    {
        LevelCompleteEventArgs args = new LevelCompleteEventArgs(LevelCompleteScenario.LevelFailedTimmerComplete);
        OnTimmerExpired(args);
    }

    
}
