/*
 * Inspector component that copies its screen, button and index settings into a serialized
 * ButtonInfo, in Awake and whenever Refresh is called.
 */
using PanelButton = DallaTec.PanelButton;
using System;
using UnityEngine;

public class ButtonHelper : MonoBehaviour {

    [Range(0, 100)]
    public Int32 ButtonIndex;
    public PanelButton.iScreen CurrentScreen;
    public PanelButton.iButton CurrentButton;

    [HideInInspector]
    public ButtonInfo ButtonInfo;

    void Awake() {
        ButtonInfo.Refresh(CurrentScreen, CurrentButton, ButtonIndex);
    }
    
    public void Refresh(){
        ButtonInfo.Refresh(CurrentScreen, CurrentButton, ButtonIndex);
    }
}
