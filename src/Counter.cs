/*
 * Shows remaining moves as a slider filled to (TargetCount − CurrentMoveCount) / TargetCount, read
 * from LevelDataHelper.Instance. SetUpCounter sizes and centers the indicator sprites for the
 * target count. StartCounterTween animates the drop for one move, and Update copies the tween
 * value into the slider until StopCounterTween clears the flag.
 */
using UnityEngine;

public class Counter : MonoBehaviour {

	public TweenAlpha CounterTween;

    public UISlider CounterSlider;

    public UI2DSprite Background;

    public UI2DSprite Foreground;

    /// <summary>
    /// Both arrays are indexed by the target count, so each needs at least TargetCount + 1 entries.
    /// </summary>
    public Sprite[] TileIndicator;

    public int[] TileIndicatorSize;

    private bool isCounterTween;

    public void SetUpCounter()
    {
        int targetCount = LevelDataHelper.Instance.TargetCount;

        // Each indicator takes its size plus 2 units of spacing; size 40 with 5 targets gives 210.
        float totalIndicatorSize = (TileIndicatorSize[targetCount] + 2f) * targetCount;

        // Centers the bar in a 720-unit span: (720 − 210) / 2 = 255.
        float offsetPosition = (720 - (totalIndicatorSize)) / 2;
        
        Background.sprite2D = TileIndicator[targetCount];

        Foreground.sprite2D = TileIndicator[targetCount];

        Background.transform.localPosition = new Vector3(offsetPosition, 0, 0);

        Foreground.transform.localPosition = new Vector3(offsetPosition, 0, 0);

        Background.width = (int)totalIndicatorSize;

        Foreground.width = (int)totalIndicatorSize;
    }

    public void Refresh()
    {
        float _Value = ((float)LevelDataHelper.Instance.TargetCount - LevelDataHelper.Instance.CurrentMoveCount) / LevelDataHelper.Instance.TargetCount;

        CounterSlider.value = _Value;
    }

    public void StartCounterTween()
    {
        isCounterTween = true;

        float _From = ((float)LevelDataHelper.Instance.TargetCount - LevelDataHelper.Instance.CurrentMoveCount) / LevelDataHelper.Instance.TargetCount;

        // Ends one move further on; with 10 targets and 3 moves the tween runs from 0.7 to 0.6.
        float _To = ((float)LevelDataHelper.Instance.TargetCount - (LevelDataHelper.Instance.CurrentMoveCount + 1)) / LevelDataHelper.Instance.TargetCount;

		CounterTween.from = _From;
		CounterTween.to = _To;

        CounterTween.delay = TileController.InitalDelay;

        CounterTween.duration = TileController.TileTweenFirst;

        CounterTween.ResetToBeginning();

        CounterTween.Play();
    }

    public void StopCounterTween()
    {
        isCounterTween = false;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (isCounterTween)
        {
            CounterSlider.value = CounterTween.value;
        }
    }

}
