using System;
using UnityEngine;

public class BgSettings : MonoBehaviour {

    public TweeenHelper LayoutBGTweenHelper;
    public TweeenHelper OverlayBGTweenHelper;
    public UI2DSprite LayOutTop;
    public UI2DSprite LayOutBottom;

    public void Awake() {

        // Needs a TileLayOut in the scene; without one tileLayOut is null and this line throws.
        TileLayOut tileLayOut = FindObjectOfType(typeof(TileLayOut)) as TileLayOut;
        
        // Half the game area height plus a 30-unit margin, e.g. 1200 gives 630.
        float TotalCanvasHeight = tileLayOut.GetTotalHeightOfGameArea() / 2f + 30f;

        //when display height is greater than fixed game area update layout background
        if (LayOutTop.height < TotalCanvasHeight) {
            LayOutTop.height = (Int32)TotalCanvasHeight;
        }

        if (LayOutBottom.height < TotalCanvasHeight) {
            LayOutBottom.height = (Int32)(TotalCanvasHeight);
        }
    }

    public void HideLayoutBG() {
        LayoutBGTweenHelper.Hide();
        OverlayBGTweenHelper.Show();
    }

    public void HideLayoutBGWithOutDelay() {
        LayoutBGTweenHelper.HideWithOutDelay();
        OverlayBGTweenHelper.ShowWithOutDelay();
    }

    public void ShowLayoutBG() {
        LayoutBGTweenHelper.Show();
        OverlayBGTweenHelper.Hide();
    }

    public void ShowLayoutWithOutDelayAndDuration() {
        LayoutBGTweenHelper.ShowWithOutDelayAndDuration();
        OverlayBGTweenHelper.HideWithOutDelayAndDuration();
    }
}
