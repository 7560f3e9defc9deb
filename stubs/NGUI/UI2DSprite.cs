// Small working replacement of NGUI's UI2DSprite (NGUI is the UI kit): a widget that shows a sprite.
using UnityEngine;

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}
