/*
 * Level picker on a Unity UI slider. Start shows the loaded scene index plus one as the level and
 * puts it on the slider. Play loads the scene at that level minus one, so an untouched slider
 * reloads the current scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DevToolPanel : MonoBehaviour {

    public Text CurrentLevelText;
    public Text TargetLevelText;
    public Slider LevelSlider;
    private Int32 CurrentLevel;

    private void Start() {
        CurrentLevel = Application.loadedLevel + 1;

        CurrentLevelText.text = "Current Level  : " + CurrentLevel;
        TargetLevelText.text = "Target Level  :  " + CurrentLevel;
        LevelSlider.value = CurrentLevel;
    }

    public void OnLevelSliderChange(Slider slider) {
        // The stored level is truncated to an int, while the label shows the raw slider value.
        CurrentLevel = (Int32)slider.value;
        TargetLevelText.text = "Target Level  : " + slider.value;
    }

    public void OnButtonClick(ButtonInfo buttonInfo) {

        switch (buttonInfo.CurrentButton) {

            case DallaTec.PanelButton.iButton.Play:
                Application.LoadLevel(CurrentLevel - 1);
                break;
        }
    }
}
