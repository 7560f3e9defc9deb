/*
 * Turns a slider position into a level number between 1 and the highest opened level, which is
 * capped at GameData.MaximumLevel. The chosen level is shown as two digit sprites and stored as
 * the button index. Start and Refresh read the cap, and Start also hides the slider and the button
 * when the cap is 1.
 */
using UnityEngine;

public class UnLockedLevelController : MonoBehaviour
{

    public GameObject Slider;
    public DynamicNumber SelectedNumber;
    public Sprite[] DigitSprites;
    void Start()
    {
        int lastIndex = Singleton<GameData>.Instance.GetIndexForOpenedLevel();
        lastLockedLevel = Singleton<GameData>.Instance.GetLevelAtIndex(lastIndex);
        lastLockedLevel = GameData.MaximumLevel < lastLockedLevel ? GameData.MaximumLevel : lastLockedLevel;
        SelectedNumber.ButtonHelper.Refresh();
        if (lastLockedLevel == 1)
        {
            Slider.SetActive(false);
            SelectedNumber.CurrentButton.gameObject.SetActive(false);
        }
    }

    private int lastLockedLevel;

    public void Refresh()
    {
        int lastIndex = Singleton<GameData>.Instance.GetIndexForOpenedLevel();
        lastLockedLevel = Singleton<GameData>.Instance.GetLevelAtIndex(lastIndex);
        lastLockedLevel = GameData.MaximumLevel < lastLockedLevel ? GameData.MaximumLevel : lastLockedLevel;
        SelectedNumber.ButtonHelper.Refresh();
    }

    /// <summary>
    /// The slider value is scaled across the range, rounded, and offset by 1. For example, with a
    /// cap of 12, value 0.4 gives 4.4, which rounds to 4 and becomes level 5. The sprites are only
    /// updated when the level changes, and the level must be below 100 for the two-digit lookup.
    /// </summary>
    public void SliderValueChanged(float value)
    {
        var percentageFactor = (lastLockedLevel - 1)*value;
        int selectedLevel = (int)(Mathf.Round(percentageFactor)) + 1;
        if (selectedLevel!= SelectedNumber.ButtonHelper.ButtonIndex)
        {
            SelectedNumber.DualDigit.sprite2D = DigitSprites[selectedLevel / 10];
            SelectedNumber.SingleDigit.sprite2D = DigitSprites[selectedLevel % 10];
            SelectedNumber.ButtonHelper.ButtonIndex = selectedLevel;
            SelectedNumber.ButtonHelper.Refresh();
        }
    }

}
