using System;
using UnityEngine;

/// <summary>
/// HUD countdown for timer levels: counts the level's target time down in game time, shows the
/// whole seconds left and raises TimerComplete once, when it reaches zero.
/// </summary>
public class Timer : MonoBehaviour
{
    public event EventHandler<EventArgs> TimerComplete;

    protected void OnTimerComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TimerComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }

    public UILabel TimerLabel;

    private float remainingTime;
    private bool isRunning;

    void Update()
    {
        if (!isRunning)
        {
            return;
        }

        remainingTime -= Time.deltaTime;

        if (remainingTime <= 0f)
        {
            remainingTime = 0f;
            isRunning = false;
            RefreshLabel();
            Debug.Log("Timer Complete");
            OnTimerComplete(EventArgs.Empty);
            return;
        }

        RefreshLabel();
    }

    void RefreshLabel()
    {
        TimerLabel.text = Mathf.CeilToInt(remainingTime).ToString();
    }

    /// <summary>
    /// Starts again from the level's target time.
    /// </summary>
    public void StartTimer()
    {
        remainingTime = Singleton<LevelDataHelper>.Instance.TargetTime;
        isRunning = true;
        RefreshLabel();
    }

    public void PauseTimer()
    {
        isRunning = false;
    }

    /// <summary>
    /// A timer that has run out, or was never started, stays stopped, so TimerComplete is raised
    /// only once.
    /// </summary>
    public void ResumeTimer()
    {
        isRunning = remainingTime > 0f;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
