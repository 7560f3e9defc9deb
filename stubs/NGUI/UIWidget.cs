// Small working replacement of NGUI's UIWidget (NGUI is the UI kit): a sized, tinted UI element.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;

    /// <summary>
    /// The alpha of the widget's colour.
    /// </summary>
    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}
