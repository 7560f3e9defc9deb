// Small working replacement of NGUI's UISliderColors (NGUI is the UI kit): tints a widget by its slider's value.
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class UISliderColors : MonoBehaviour
{
    public UIWidget sprite;

    /// <summary>
    /// Spread evenly over the slider's range; values between two colours blend them.
    /// </summary>
    public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };

    UISlider mSlider;

    void Start()
    {
        mSlider = GetComponent<UISlider>();
    }

    void Update()
    {
        // With three colours, 0.75 lies halfway between the second and the third.
        float val = mSlider.value * (colors.Length - 1);
        int startIndex = Mathf.FloorToInt(val);
        Color c = startIndex + 1 < colors.Length ? Color.Lerp(colors[startIndex], colors[startIndex + 1], val - startIndex) : colors[colors.Length - 1];
        // The widget keeps its own alpha.
        c.a = sprite.alpha;
        sprite.color = c;
    }
}
