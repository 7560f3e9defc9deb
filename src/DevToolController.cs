/*
 * Developer panel for jumping between levels and editing saved inventory. Show reads the level
 * number from the loaded scene, the slider picks a target from 1 to MaximumLevel, and
 * OnButtonClick sends each panel button to its action: loading the target or next scene, granting
 * Upgrade, resetting inventory, or closing.
 */
using PanelButton = DallaTec.PanelButton;
using System;
using UnityEngine;

public class DevToolController : MonoBehaviour {

    public GameObject DevToolPanel;
    public UILabel CurrentLevelText;
    public UILabel TargetLevelText;
    public UISlider LevelSlider;
    public UIButton DevToolBtn;
    
    private Int32 TargetLevel;
    private Int32 MaxLevel = GameData.MaximumLevel;
    
    public void Show() {

        // Level number is the scene index minus FirstLevelIndex. The Play case adds it back when
        // loading.
        TargetLevel = Application.loadedLevel - GameData.FirstLevelIndex; 

        CurrentLevelText.text = "Current  : " + TargetLevel;
        TargetLevelText.text = "Target :  " + (TargetLevel);
        // The same scale that OnLevelSliderChange reads back.
        LevelSlider.value = TargetLevel / (float)MaxLevel;

        DevToolPanel.SetActive(true);
    }

    public void Hide() {
        DevToolPanel.SetActive(false);
    }

    public void OnLevelSliderChange(float slider) {
        // Scales the slider's 0–1 value to a level, then clamps it. For example, with MaxLevel 40,
        // 0.5 gives 20, and 0 becomes 1.
        TargetLevel = (Int32)(slider * MaxLevel);
        TargetLevel = TargetLevel < 1 ? 1 : TargetLevel;
        TargetLevel = TargetLevel > MaxLevel ? MaxLevel : TargetLevel;
        TargetLevelText.text = "Target : " + (TargetLevel);
    }

    public void Upgrade() {
        // Owning Upgrade also stops AddHelper.ShowBannerAdds from showing banners again.
        Singleton<GameData>.Instance.SetInventry(InventryType.Upgrade,DataBool.True);
        Hide();
    }

    public void OnButtonClick(ButtonInfo buttonInfo) {

        switch (buttonInfo.CurrentButton) {
            case PanelButton.iButton.DevTool:
                Show();
                break;

            case PanelButton.iButton.Reset:
                Hide();
                Singleton<GameData>.Instance.ResetAllInInventry();
                break;

            case PanelButton.iButton.Play:
                Application.LoadLevel(TargetLevel + GameData.FirstLevelIndex);
                break;

            case PanelButton.iButton.Upgrade:
                Upgrade();
                break;

            case PanelButton.iButton.Next:
                // Loads the next scene by index, without going through TargetLevel.
                Application.LoadLevel(Application.loadedLevel + 1);
                break;

            case PanelButton.iButton.Close:
                Hide();
                break;

            case PanelButton.iButton.DeadEnd:
                Hide();
                Singleton<GameData>.Instance.ResetAllInInventryDeadEnd();
                break;
            default:
                Debug.Log("Wrong button Assigned..");
                break;
        }
    }
}
