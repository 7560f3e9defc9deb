/*
 * Plays the UITweener on the same GameObject forward to show and in reverse to hide. Each
 * direction runs as a coroutine that waits for delay plus duration and then raises a completion
 * event. The show variants choose whether the delay and the duration are shortened to 0.01 s. The
 * hide variants do the same and also choose whether the object is deactivated at the end. A static
 * IsActive flag is cleared when any instance starts a show or hide, and set when any of them
 * finishes.
 */
using System;
using UnityEngine;
using System.Collections;

public class TweeenHelper : MonoBehaviour
{

    public event EventHandler<EventArgs> TweeenHelperShowComplete;

    protected void OnTweeenHelperShowComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TweeenHelperShowComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }

    public event EventHandler<EventArgs> TweeenHelpertHideComplete;

    protected void OnTweeenHelpertHideComplete(EventArgs args)
    {
        EventHandler<EventArgs> handler = TweeenHelpertHideComplete;
        if (handler != null)
        {
            handler(this, args);
        }
    }


    /// <summary>
    /// This is static, so overlapping tweens on different objects share it: the first one to finish
    /// sets it to true while the others may still be running.
    /// </summary>
    private static bool isActive;

    public static bool IsActive
    {
        get { return isActive; }
        set { isActive = value; }
    }

    /// <summary>
    /// Cached in Awake. GetCurrentTween fetches it again if it is still null when a coroutine
    /// starts.
    /// </summary>
    private UITweener _currentTween;
    /// <summary>
    /// The Range attributes keep the delays at or above 0.01 s in the Inspector, while the
    /// durations may be set to 0.
    /// </summary>
    [Range(0.01f,2f)]
    public float ForwardDelay = 0.2f;
    [Range(0f, 2f)]
    public float ForwardDuration = 0.5f;
    [Range(0.01f, 2f)]
    public float ReverseDelay = 0.2f;
    [Range(0f, 2f)]
    public float ReverseDuration = 0.5f;

    /// <summary>
    /// These flags are written by the public Show and Hide variants just before they start a
    /// coroutine, and read once when the coroutine begins.
    /// </summary>
    private bool showWithOutDelay = false;
    private bool showWithOutDuration = false;

    private bool hideOnly = false;
    private bool hideWithOutDelay = false;
    private bool hideWithOutDuration = false;
    // Use this for initialization
    void Awake()
    {
        _currentTween = GetComponent<UITweener>();
        _currentTween.ResetToBeginning();
    }

    void GetCurrentTween()
    {
        if (_currentTween != null)
        {
            return;
        }
        _currentTween = GetComponent<UITweener>();
        _currentTween.ResetToBeginning();
    }

    /// <summary>
    /// The wait equals delay plus duration. With the defaults that is 0.2+0.5=0.7 s, and with both
    /// shortened it is 0.02 s.
    /// </summary>
    protected IEnumerator ShowScreen()
    {
        IsActive = false;
        GetCurrentTween();
        _currentTween.delay = showWithOutDelay? 0.01f : ForwardDelay;
        _currentTween.duration = showWithOutDuration ? 0.01f : ForwardDuration;
        _currentTween.PlayForward();
       
        yield return new WaitForSeconds(_currentTween.delay + _currentTween.duration);
        IsActive = true;
        OnTweeenHelperShowComplete(EventArgs.Empty);
    }

    /// <summary>
    /// After the wait, the object is deactivated unless hideOnly is set. The rest of this step
    /// still runs, so the completion event is raised even after deactivation.
    /// </summary>
    protected IEnumerator HideScreen()
    {
        IsActive = false;
        GetCurrentTween();
        _currentTween.delay = hideWithOutDelay ? 0.01f : ReverseDelay;
        _currentTween.duration = hideWithOutDuration ? 0.01f : ReverseDuration;
        _currentTween.PlayReverse();
        
        yield return new WaitForSeconds(_currentTween.delay + _currentTween.duration);
        if (!hideOnly)
        {
            gameObject.SetActive(false);
        }
        IsActive = true;
        OnTweeenHelpertHideComplete(EventArgs.Empty);
    }
    /// <summary>
    /// Show Screen and invoke OnTweeenHelperShowComplete after completetion
    /// </summary>
    public void Show()
    {
        // Show variants stop any running show or hide coroutine first, so that coroutine's
        // completion event is never raised. The Hide variants do not stop running coroutines.
        StopAllCoroutines();
        showWithOutDelay = false;
        showWithOutDuration = false;
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true);
        StartCoroutine(ShowScreen());
    }
    /// <summary>
    /// Show Screen with out delay and invoke OnTweeenHelperShowComplete after completetion
    /// </summary>
    public void ShowWithOutDelay()
    {
        StopAllCoroutines();
        showWithOutDelay = true;
        showWithOutDuration = false;
        gameObject.SetActive(true);
        StartCoroutine(ShowScreen());
    }
    /// <summary>
    /// Show Screen with out duration and invoke OnTweeenHelperShowComplete after completetion
    /// </summary>
    public void ShowWithOutDuration()
    {
        StopAllCoroutines();
        showWithOutDelay = false;
        showWithOutDuration = true;
        gameObject.SetActive(true);
        StartCoroutine(ShowScreen());
    }
    /// <summary>
    /// Show Screen with out delay and duration and invoke OnTweeenHelperShowComplete after completetion
    /// </summary>
    public void ShowWithOutDelayAndDuration()
    {
        StopAllCoroutines();
        showWithOutDelay = true;
        showWithOutDuration = true;
        gameObject.SetActive(true);
        StartCoroutine(ShowScreen());
    }
    /// <summary>
    /// Hide Screen and invoke  OnTweeenHelpertHideComplete after completetion
    /// </summary>
    public void Hide()
    {
        // This plain hide deactivates the object once the reverse tween's wait is over.
        hideOnly = false;
        hideWithOutDelay = false;
        hideWithOutDuration = false;
        gameObject.SetActive(true);
        StartCoroutine(HideScreen());
    }
    /// <summary>
    /// Hide Screen with out diabling and invoke  OnTweeenHelpertHideComplete after completetion
    /// </summary>
    public void HideOnly()
    {
        // HideOnly plays the reverse tween but leaves the object active afterwards.
        hideOnly = true;
        hideWithOutDelay = false;
        hideWithOutDuration = false;
        gameObject.SetActive(true);
        StartCoroutine(HideScreen());
    }
    /// <summary>
    /// Hide Screen with out delay and invoke  OnTweeenHelpertHideComplete after completetion
    /// </summary>
    public void HideWithOutDelay()
    {
        hideOnly = false;
        hideWithOutDelay = true;
        hideWithOutDuration = false;
        gameObject.SetActive(true);
        StartCoroutine(HideScreen());
    }
    /// <summary>
    /// Hide screen with out duration and delay
    /// </summary>
    public void HideWithOutDelayAndDuration()
    {
        hideOnly = false;
        hideWithOutDelay = true;
        hideWithOutDuration = true;
        gameObject.SetActive(true);
        StartCoroutine(HideScreen());
    }
}
