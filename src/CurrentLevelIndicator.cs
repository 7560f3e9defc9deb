/*
 * In Start, shows GameData's current level as tens and units digit sprites. For example, level 7
 * picks sprites 0 and 7.
 */
using System;
using UnityEngine;

public class CurrentLevelIndicator : MonoBehaviour {

    public UI2DSprite SingleDigit;
    public UI2DSprite DualDigit;
    public Sprite[] DigitSprites;

    void Start() {

        Int32 Level = Singleton<GameData>.Instance.GetCurrentLevel();

        DualDigit.sprite2D = DigitSprites[Level / 10];
        SingleDigit.sprite2D = DigitSprites[Level % 10];
    }
}
