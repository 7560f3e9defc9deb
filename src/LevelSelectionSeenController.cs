/*
 * Callback controller for the level selection scene. Start hides banner ads, shows the level
 * screen at once, and subscribes the base class handlers to ads, popups, purchases, Facebook and
 * the inventory panel. OnDestroy removes the same subscriptions. The overrides unlock levels both
 * in GameData and on screen.
 */
using UnityEngine;
using System;

public class LevelSelectionSeenController : InventryCallBackController {
	
	
	public LevelSelectionScreenController LevelSelectionScreenController;
	
	void Start () 
	{
		Singleton<AddHelper>.Instance.HideBannerAdds();
		TweeenHelper.IsActive = true;		
		this.LevelSelectionScreenController.ShowWithOutDelayAndDuration();
		
		Singleton<AddHelper>.Instance.AddHelperResult += new EventHandler<InGameMessageEventArgs>(AddResult);				
		MessageController.MsgButtonClicked += new EventHandler<ButtonClickEventArgs>(MsgButtonSelected);	
		LevelSelectionScreenController.ButtonClickEvent += new EventHandler<ButtonClickEventArgs>(ButtonClickEventListener);
		
		Singleton<InAppPurchaseHelper>.Instance.InAppPurchaseResult += new EventHandler<InGameMessageEventArgs>(PurchaseResult);
		Singleton<FacebookHelper>.Instance.FacebookHelperResult += new EventHandler<InGameMessageEventArgs>(FacebokResult);
		
		UnLockLevelInventryController.ButtonClickEvent += new EventHandler<ButtonClickEventArgs>(ButtonClickEventListener);
		UnLockLevelInventryController.ScreenDismissedEvent += new EventHandler<ScreenDismissedEventArgs>(ScreenDismissedEventListener);
		
	}
	
	void OnDestroy()
	{		
		// Removing with a new delegate works because delegates to the same method on the same
		// object compare equal, so each handler added in Start is detached here.
		Singleton<InAppPurchaseHelper>.Instance.InAppPurchaseResult -= new EventHandler<InGameMessageEventArgs>(PurchaseResult);		
		Singleton<FacebookHelper>.Instance.FacebookHelperResult -= new EventHandler<InGameMessageEventArgs>(FacebokResult);	
		Singleton<AddHelper>.Instance.AddHelperResult -= new EventHandler<InGameMessageEventArgs>(AddResult);
		
		MessageController.MsgButtonClicked -= new EventHandler<ButtonClickEventArgs>(MsgButtonSelected);
		LevelSelectionScreenController.ButtonClickEvent -= new EventHandler<ButtonClickEventArgs>(ButtonClickEventListener);
		
		UnLockLevelInventryController.ButtonClickEvent -= new EventHandler<ButtonClickEventArgs>(ButtonClickEventListener);
		UnLockLevelInventryController.ScreenDismissedEvent -= new EventHandler<ScreenDismissedEventArgs>(ScreenDismissedEventListener);
		
	}	
	
	#region Extended Functions
	
	/// <summary>
	/// Saves selectedLevelIndex as the opened level, then updates the screen for that index.
	/// </summary>
	public override void UnLockCurrentLevel()
	{
		Singleton<GameData>.Instance.SetIndexForOpenedLevel(selectedLevelIndex);
        LevelSelectionScreenController.UnLockLevelIndex(selectedLevelIndex);
	}
	
	public override void UnLockAllLevels()
	{
		// Stores GameData.TotalUnLockLevelIndicator as the opened index, then opens every level on
		// screen.
		Singleton<GameData>.Instance.SetIndexForOpenedLevel(GameData.TotalUnLockLevelIndicator);
		LevelSelectionScreenController.UnLockAllLevelIndex();
	}
	
	#endregion
	
	#region Events
	
	/// <summary>
	/// The level screen and the inventory panel both send clicks here; the screen named in the
	/// event args, not the sender, chooses the handler.
	/// </summary>
	public void ButtonClickEventListener(object sender,ButtonClickEventArgs eventArgs)
	{		
	    Debug.Log(eventArgs.CurrentButton.ToString() + "    Clicked");
	    
	    switch(eventArgs.CurrentScreen)
        {
            case DallaTec.PanelButton.iScreen.LevelSelection:
                switch(eventArgs.CurrentButton)
                {
                    case DallaTec.PanelButton.iButton.Level:
                        
                        
                        ClickedAtUnLockedLevel(eventArgs.ButtonIndex);
                        break;
                    
                    case DallaTec.PanelButton.iButton.Home :
                        // Home loads the scene one build index before this one.
                        Application.LoadLevel(Application.loadedLevel - 1);
                        break;
                    default:
                        Debug.Log("Clicked Other Button ");
                        break;
                }
            break;
            case DallaTec.PanelButton.iScreen.Inventry:
            InventryButtonClickEventListener(eventArgs);
            break;
            default:
			Debug.Log("Wrong button Assigned..");
			break;
        }
		
	}	
	#endregion
}
