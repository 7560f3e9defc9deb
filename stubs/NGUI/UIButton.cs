// Small working replacement of NGUI's UIButton (NGUI is the UI kit): runs its onClick delegates when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    // Sent by the touch input; SendMessage reaches disabled components too, so both flags are checked.
    void OnClick()
    {
        if (isEnabled && enabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
