/*
 * Shows an in-game message popup. Show sets the label text from the message type, enables one of
 * four button groups, tweens the panel in and starts a coroutine that accepts clicks only once the
 * tween should be done. ButtonClicked forwards clicks to MsgButtonClicked subscribers while they
 * are accepted; Hide blocks clicks again, cancels the pending activation and tweens out.
 * InGameMessageEventArgs carries a message type for event handlers.
 */
using UnityEngine;
using System.Collections;
using System;

public class InGameMessageEventArgs: EventArgs{	
	
	public InGameMessage Result;
	
	public InGameMessageEventArgs(InGameMessage result){
		Result = result;
	}
}

public class MessageController : MonoBehaviour {
	
	public GameObject 	CurrentPanel;
	public TweeenHelper	CurrentTweener;
	
	public UILabel 		ErrorLog;

	public GameObject 	Ok;
	public GameObject 	Yes;
	public GameObject 	Yes_No;
	public GameObject 	Ok_Cancel;
	
	/// <summary>
	/// Last message type shown, so a handler can tell which message a button answered.
	/// </summary>
	[HideInInspector]
	public InGameMessage	MessageType;
	
	/// <summary>
	/// Set by SelfActivate and cleared by Hide; ButtonClicked drops every click while it is false.
	/// </summary>
	private bool 			isActive = false;
	
	public event EventHandler<ButtonClickEventArgs> MsgButtonClicked;
	
	/// <summary>
	/// Raises the event only when at least one handler is attached.
	/// </summary>
	protected void OnMsgButtonClicked(ButtonClickEventArgs args){
		if (MsgButtonClicked != null){
            MsgButtonClicked(this, args);
		}
	}
	
	/// <summary>
	/// Unlike ScreenHelper.ButtonClicked, this takes the screen from buttonInfo rather than from
	/// this component.
	/// </summary>
	public void ButtonClicked(ButtonInfo buttonInfo){
		
		if(isActive){
			
			ButtonClickEventArgs args = new ButtonClickEventArgs();
			args.CurrentScreen 	= buttonInfo.CurrentScreen;
			args.CurrentButton 	= buttonInfo.CurrentButton;
			args.ButtonIndex   	= buttonInfo.ButtonIndex;
			
			OnMsgButtonClicked(args);
		}
	}
	
	public void Show(InGameMessage msgType , InGameMessageButton buttonType){
		
		// All groups are hidden first so only the one chosen below stays visible; a buttonType not
		// listed in the second switch leaves the popup with no buttons.
		Ok.gameObject.SetActive(false);
		Yes.gameObject.SetActive(false);
		Ok_Cancel.gameObject.SetActive(false);
		Yes_No.gameObject.SetActive(false);
		
		// Several types share one label, and any type not listed falls back to the default text.
		switch(msgType){
        case InGameMessage.Loading: ErrorLog.text = "Loading...";
                                    break;
        case InGameMessage.ThankYou: ErrorLog.text = "Thank  You";
                                    break;
        case InGameMessage.GoodLuck: ErrorLog.text = "Good  Luck!";
                                    break;
        case InGameMessage.LockedLevel: ErrorLog.text = "Sorry,  It's  Locked";
                                    break;
        case InGameMessage.DeadEnd: ErrorLog.text = "Dead  End";
                                    break;
        case InGameMessage.PurchaseFailed: ErrorLog.text = "Purchase  Failed";
                                    break;
		case InGameMessage.PurchaseCanceled: ErrorLog.text = "Cannot  Connect";
				       				break;
        case InGameMessage.PurchaseSuccessfully: ErrorLog.text = "Thank  You";
                                    break;
        case InGameMessage.InAppRestructed: ErrorLog.text = "In-App  Restricted";
                                    break;
        case InGameMessage.BillingNotSupported: ErrorLog.text = "Billing  Not Supported";
                       				break;
        case InGameMessage.NoInternetConnection: ErrorLog.text = "No  Network";      
                                    break;
        case InGameMessage.ItunesNotConnected: ErrorLog.text = "Store  Not  Connected";
                                    break;        
        case InGameMessage.PlayStoreNotConnected: ErrorLog.text = "Store  Not  Connected";
                                    break;        
        case InGameMessage.AlreadyPurchased: ErrorLog.text = "Already  Purchased";
                                    break;        
        case InGameMessage.AddFailer: ErrorLog.text = "Failed To Load Ad";
                                    break;
        case InGameMessage.FBLoginError: ErrorLog.text = "FB  Login  Error";
                                    break;
        case InGameMessage.FBLoginCanceled: ErrorLog.text = "FB  Login  Cancelled";
                       				break;
        case InGameMessage.FBPostError: ErrorLog.text = "FB  Post  Error";
                                    break;
        case InGameMessage.FBPostCanceled: ErrorLog.text = "FB  Post  Cancelled";
                                    break;
        case InGameMessage.FBPostSuccess: ErrorLog.text = "Thank  You";
                                    break;
        case InGameMessage.GameReviewSuccess: ErrorLog.text = "Thank  You";
                                    break;
        case InGameMessage.TestUnlockAddSuccess: ErrorLog.text = "TestAddSuccess";
                                    break;
        case InGameMessage.TestSolutionAddSuccess: ErrorLog.text = "TestAddSuccess";
                                    break;
        case InGameMessage.TestFaceBookSuccess: ErrorLog.text = "TestFaceBookSuccess";
                                    break;
        case InGameMessage.TestUpgradeGameSuccess: ErrorLog.text = "TestUpgradeSuccess";
                                    break;
        default: ErrorLog.text = "Thank  You";
                                    break;
        }
		
		
		switch(buttonType){
        case InGameMessageButton.Ok: Ok.gameObject.SetActive(true);
                                    break;
        case InGameMessageButton.Yes: Yes.gameObject.SetActive(true);
                                    break;
		case InGameMessageButton.Ok_Cancel: Ok_Cancel.gameObject.SetActive(true);
                       				break;
        case InGameMessageButton.Yes_No: Yes_No.gameObject.SetActive(true);
                				    break;
		}
		
		MessageType = msgType;
		
		CurrentTweener.Show();
		
		// Clicks stay blocked until this coroutine finishes, so the popup cannot be answered while
		// it is still tweening in.
		StartCoroutine(SelfActivate());
	}
	
	public void Hide(){
		isActive = false;
		// Stops a SelfActivate that is still waiting, so a hidden popup cannot re-enable clicks;
		// it also stops every other coroutine on this component.
		StopAllCoroutines();
		CurrentTweener.Hide();
	}
	
	IEnumerator SelfActivate(){
		// Waits for the tweener's delay plus duration plus a 0.1 second margin; with a delay of
		// 0.4 and a duration of 0.3, clicks are accepted after 0.8 seconds.
		yield return new WaitForSeconds(CurrentTweener.ForwardDelay + CurrentTweener.ForwardDuration + 0.1f);
		isActive = true;
	}
}
