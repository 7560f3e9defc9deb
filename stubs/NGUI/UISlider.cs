// Small working replacement of NGUI's UISlider (NGUI is the UI kit): a 0 to 1 value that runs onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    /// <summary>
    /// The slider whose onChange is running, so a delegate can read its value.
    /// </summary>
    public static UISlider current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue != val)
            {
                mValue = val;
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }
}
