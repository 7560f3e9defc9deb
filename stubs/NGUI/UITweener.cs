// Small working replacement of NGUI's UITweener (NGUI is the UI kit): moves a factor between 0 and 1 over
// time and hands it to the tween that derives from it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;

    bool mStarted = false;
    float mStartTime = 0f;
    float mFactor = 0f;
    /// <summary>
    /// 1 while playing forward, -1 while playing in reverse.
    /// </summary>
    float mDirection = 1f;

    public float tweenFactor
    {
        get { return mFactor; }
    }

    /// <summary>
    /// Runs each frame while enabled: after the delay, the factor moves by 1/duration per second.
    /// </summary>
    protected void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = Time.time + delay;
        }
        if (Time.time < mStartTime) return;

        // A zero duration covers the whole range in one step.
        mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            // Bounces off either end and turns round, e.g. 1.04 becomes 0.96 going back.
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor >= 1f || mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(factor, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>
    /// A stopped tween starts again, waiting its delay; a running one only turns round. The first
    /// step is taken at once.
    /// </summary>
    public void Play(bool forward = true)
    {
        mDirection = forward ? 1f : -1f;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        Update();
    }

    /// <summary>
    /// Goes back to the start of the current direction and waits the delay again on the next play.
    /// </summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }
}
