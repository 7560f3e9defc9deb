/*
 * Serializable record of which screen, button and index a control belongs to. Refresh overwrites
 * all three fields together.
 */
using PanelButton = DallaTec.PanelButton;
using System;
using UnityEngine;

[Serializable]
public class ButtonInfo {

    public PanelButton.iScreen CurrentScreen;

    public PanelButton.iButton CurrentButton;

    public Int32 ButtonIndex;

    public void Refresh(PanelButton.iScreen currentScreen, PanelButton.iButton currentButton, Int32 buttonIndex) {

        CurrentScreen = currentScreen;
        CurrentButton = currentButton;
        ButtonIndex = buttonIndex;
    }
}
