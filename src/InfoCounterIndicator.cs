/*
 * Shows the level's target move count as two digit sprites in count mode, and hides itself in
 * timer mode.
 */
using UnityEngine;

public class InfoCounterIndicator : MonoBehaviour
{   
    public UI2DSprite SingleDigit;
    public UI2DSprite DualDigit;
    public Sprite[] DigitSprites;

    void Start()
    {
		if (Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.CountMode)
		{
			this.gameObject.SetActive(true);
			int count = Singleton<LevelDataHelper>.Instance.TargetCount;
	        // A target of 37 shows DigitSprites[3] as the tens digit and DigitSprites[7] as the
	        // units digit.
	        DualDigit.sprite2D = DigitSprites[count/10];
	        SingleDigit.sprite2D = DigitSprites[count%10];
		}
		if (Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.TimerMode)
		{
			this.gameObject.SetActive(false);
		}
    }
	
}
