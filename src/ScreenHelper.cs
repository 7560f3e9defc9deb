/*
 * Base for tweened screens and their event payloads. Show methods record the screen in static
 * current and previous slots shared by every ScreenHelper. Button and dismiss calls are forwarded
 * as events only while the static TweeenHelper.IsActive flag is set. PopUpPreviousScreen moves the
 * current slot back one step.
 */
using UnityEngine;
using DallaTec.PanelButton;
using System;

public class ButtonClickEventArgs: EventArgs{
	
	private iScreen	currentScreen;
	private iButton currentButton;
	private int 	buttonIndex;
	
	public iScreen CurrentScreen{
		get{return currentScreen;}
		set{currentScreen = value;}
	}
	
	public iButton CurrentButton{
		get{return currentButton;}
		set{currentButton = value;}
	}
	
	public int ButtonIndex{
		get{return buttonIndex;}
		set{buttonIndex = value;}
	}
}

public class ScreenDismissedEventArgs: EventArgs{
	
	private iScreen			currentScreen;
	private ScreenHelper	currentScreenHelper;
	
	public iScreen CurrentScreen{
		get{return currentScreen;}
		set{currentScreen = value;}
	}
	
	public ScreenHelper CurrentScreenHelper{
		get{return currentScreenHelper;}
		set{currentScreenHelper = value;}
	}
}

public class ScreenHelper : MonoBehaviour {
	
	public 	TweeenHelper 	CurrentTweenHelper;
	public 	iScreen 		CurrentScreen;
	
	/// <summary>
	/// Static, so one pair of slots exists across all screens.
	/// </summary>
	private static 	ScreenHelper	currentScreenHelper;
	private static 	ScreenHelper 	previousScreenHelper;
	
	public event EventHandler<ScreenDismissedEventArgs> ScreenDismissedEvent;
	public event EventHandler<ButtonClickEventArgs> ButtonClickEvent;
	
	
	public static ScreenHelper CurrentScreenHelper{
		get{return currentScreenHelper;}
		set{currentScreenHelper = value;}
	}
	
	public static ScreenHelper PreviousScreenHelper{
		get{return previousScreenHelper;}
		set{previousScreenHelper = value;}
	}
	
	protected void OnScreenDismissedEvent(ScreenDismissedEventArgs args){
		if (ScreenDismissedEvent != null){
            ScreenDismissedEvent(this, args);
		}
	}
	
	protected void OnButtonClickEvent(ButtonClickEventArgs args){
		if (ButtonClickEvent != null){
            ButtonClickEvent(this, args);
		}
	}
	
	public void ButtonClicked(ButtonInfo buttonInfo){
		
		// TweeenHelper.IsActive is static, so it gates clicks on every screen at once.
		if(TweeenHelper.IsActive){
			ButtonClickEventArgs args = new ButtonClickEventArgs();
			
			args.CurrentScreen 	= this.CurrentScreen;
			args.CurrentButton 	= buttonInfo.CurrentButton;
			args.ButtonIndex   	= buttonInfo.ButtonIndex;
			
			OnButtonClickEvent(args);
		}
	}
	
	public void ScreenDismissed(){
		if(TweeenHelper.IsActive){
			// The payload is sent with both fields left unset.
			ScreenDismissedEventArgs args = new ScreenDismissedEventArgs();
			
			OnScreenDismissedEvent(args);
		}
	}
	
	/// <summary>
	/// The first screen shown fills both slots; a different screen shifts current into previous;
	/// showing the current screen again changes nothing. Showing A and then B gives previous A and
	/// current B.
	/// </summary>
	void SetScreenHelper(){
		
		if(currentScreenHelper == null)
		{
			previousScreenHelper = currentScreenHelper = this;
		}
		
		if(currentScreenHelper != this ){
			previousScreenHelper = currentScreenHelper;
			currentScreenHelper = this;
		}
	}
	
	public virtual void Show(){
		
		SetScreenHelper();
		
		CurrentTweenHelper.Show();
		// previousScreenHelper is non-null here because SetScreenHelper has just filled it.
		Debug.Log(previousScreenHelper.CurrentScreen.ToString() + "   ==>  " + currentScreenHelper.CurrentScreen.ToString());
	}
	
	public virtual void ShowWithOutDelay(){
		SetScreenHelper();
		
		CurrentTweenHelper.ShowWithOutDelay();
		Debug.Log(previousScreenHelper.CurrentScreen.ToString() + "   ==>  " + currentScreenHelper.CurrentScreen.ToString());
	}
	
	public virtual void ShowWithOutDuration(){
		
	}
	
	public virtual void ShowWithOutDelayAndDuration(){
		SetScreenHelper();
		
		CurrentTweenHelper.ShowWithOutDelayAndDuration();
	}
	
	/// <summary>
	/// Hiding leaves the static current and previous slots unchanged.
	/// </summary>
	public virtual void Hide(){
		CurrentTweenHelper.Hide();
		
	}
	
	public virtual void HideWithOutDelay(){
		CurrentTweenHelper.HideWithOutDelay();
	}
	
	
	
	/// <summary>
	/// Keeps only one step of history: after showing A and then B, popping leaves both slots on A.
	/// </summary>
	public static void PopUpPreviousScreen(){
		currentScreenHelper = previousScreenHelper;
	}
}
