/*
 * Shows the level number as tens and units digit sprites, counting scenes from
 * GameData.FirstLevelIndex. For example, level 23 picks sprites 2 and 3.
 */
using UnityEngine;

public class CurrentLevel : MonoBehaviour {

    public Sprite[] DigitSprites;
    public UI2DSprite SingleDigit;
    public UI2DSprite DualDigit;

    public void Refresh() {
        int level = Application.loadedLevel - GameData.FirstLevelIndex; 
        DualDigit.sprite2D = DigitSprites[level / 10];
        SingleDigit.sprite2D = DigitSprites[level % 10];
    }
}
