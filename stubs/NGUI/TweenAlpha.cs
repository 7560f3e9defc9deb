// Small working replacement of NGUI's TweenAlpha (NGUI is the UI kit): fades the widget or panel on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    float mValue = 1f;

    public float value
    {
        get { return mValue; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        mValue = Mathf.Lerp(from, to, factor);

        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = mValue;
            return;
        }
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.alpha = mValue;
        }
    }
}
