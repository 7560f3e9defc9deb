// Small working replacement of NGUI's UIPanel (NGUI is the UI kit): a group of widgets sharing one alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float mAlpha = 1f;

    /// <summary>
    /// Kept between 0 and 1, as NGUI keeps it.
    /// </summary>
    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}
