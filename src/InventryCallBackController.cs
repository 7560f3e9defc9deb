/*
 * Base class for scene controllers that react to the inventory panel, message popups, ads,
 * Facebook and in-app purchase results. Each handler hides or shows screens through ScreenHelper's
 * current and previous helpers and often opens a MessageController popup. Pressing Ok on certain
 * popups then calls the virtual hooks, which do nothing here. selectedLevelIndex and
 * currentInventryCallType record what the player was trying to unlock or solve, and later
 * callbacks branch on them.
 */
using UnityEngine;

public class InventryCallBackController : MonoBehaviour {

	public MessageController MessageController;
	public InventryController UnLockLevelInventryController;
	public TweeenHelper UpgradeInfoHelper;
	/// <summary>
	/// Set by ClickedAtUnLockedLevel to the GameData index of the level waiting to be unlocked.
	/// </summary>
	[HideInInspector]public int selectedLevelIndex;
	/// <summary>
	/// Decides whether a successful share, review or ad unlocks a level (UnLockLevel) or adds a
	/// solution (LevelSolution).
	/// </summary>
	[HideInInspector]public InventryCallType currentInventryCallType;
	
	
	/// <summary>
	/// These hooks are empty here, so a controller that does not override them ignores the matching
	/// popup confirmations.
	/// </summary>
	public virtual void UnLockCurrentLevel()
	{
		
	}
	
	public virtual void UnLockAllLevels()
	{
		
	}
	
	public virtual void RefreshSolutionIndicator()
	{
		
	}
	
	public virtual void StartGamePlay()
	{
		
	}
	#region Events
	
	/// <summary>
	/// The Facebook button only starts the share; its outcome arrives later in FacebokResult. The
	/// review is recorded as done at once, and the Ok on its success popup runs the hooks through
	/// MsgButtonSelected.
	/// </summary>
	public void InventryButtonClickEventListener(ButtonClickEventArgs eventArgs)
	{		
		switch(eventArgs.CurrentButton)
	    {
	        case DallaTec.PanelButton.iButton.FacebookLike :
	        	ScreenHelper.CurrentScreenHelper.Hide();
	        	Singleton<FacebookHelper>.Instance.FBShareLink();
	            break;
	        case DallaTec.PanelButton.iButton.GameReview :
	        	Singleton<GameData>.Instance.SetInventry(InventryType.GameReview, DataBool.True);
	        	
	        	if(this.currentInventryCallType == InventryCallType.LevelSolution)
	        	{
	        		Singleton<GameData>.Instance.IncrementSolutionCount(InventryType.GameReview);
	        	}	   
	        	
	        	ScreenHelper.CurrentScreenHelper.Hide();
	        	MessageController.Show(InGameMessage.GameReviewSuccess,InGameMessageButton.Ok);     
	            break;
	        // The ad button leaves the panel open, and the ad outcome comes back through
	        // AddResult. Any other call type does nothing.
	        case DallaTec.PanelButton.iButton.SolutionAdd :
	        	switch(this.currentInventryCallType)
	        	{
	        		case InventryCallType.UnLockLevel: Singleton<AddHelper>.Instance.ShowAddForUnLockingLevel();
	        		                                  break;
	        		case InventryCallType.LevelSolution:Singleton<AddHelper>.Instance.ShowAddForLevelSolutions();
	        		                                 break;
	        	}
	            break;
	        case DallaTec.PanelButton.iButton.Upgrade :
	            ScreenHelper.CurrentScreenHelper.Hide();
	            UpgradeInfoHelper.Show();
	            break;
	            
	        case DallaTec.PanelButton.iButton.Close :
	            ScreenHelper.CurrentScreenHelper.Hide();
	            ScreenHelper.PreviousScreenHelper.Show();
	            break;
	        default:
	            Debug.Log("Wrong button Assigned..");
	            break;
	    }
	}
	
	/// <summary>
	/// Ok starts a purchase whose outcome arrives in PurchaseResult. Cancel shows again the screen
	/// that was hidden to make room for the upgrade info.
	/// </summary>
	public void UpgradeInfoMessageButtonClick(ButtonInfo buttonInfo)
	{
		UpgradeInfoHelper.Hide();
		switch(buttonInfo.CurrentButton)
		{
		   case DallaTec.PanelButton.iButton.Ok:
		       Singleton<InAppPurchaseHelper>.Instance.UpgradeGame();
		   
		        break;
		   
		   case DallaTec.PanelButton.iButton.Cancel:
		        ScreenHelper.CurrentScreenHelper.Show();
		        break;
		}
	}
	
	/// <summary>
	/// Picks one of four outcomes. A raw level past GameData.MaximumLevel shows DeadEnd. An index
	/// more than one past the last opened index is locked. An index at or below it loads the level.
	/// Exactly the next index starts the unlock flow. With an opened index of 4, index 6 is locked,
	/// index 3 loads and index 5 offers an unlock.
	/// </summary>
	public void ClickedAtUnLockedLevel(int selectedLevel)
	{		
		int selectedLevelNewIndex = Singleton<GameData>.Instance.GetIndexForCurrentLevel(selectedLevel);
		int currenOpenedLevelIndex = Singleton<GameData>.Instance.GetIndexForOpenedLevel();		
		
		if(selectedLevel > GameData.MaximumLevel)
		{
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.DeadEnd,InGameMessageButton.Ok);
		}		
		else if(selectedLevelNewIndex > (currenOpenedLevelIndex + 1))
		{
			ScreenHelper.CurrentScreenHelper.Hide();
			MessageController.Show(InGameMessage.LockedLevel,InGameMessageButton.Ok);
		}	
		else if(selectedLevelNewIndex <= currenOpenedLevelIndex)
		{
			// The scene is loaded by the raw level number offset by GameData.FirstLevelIndex, not
			// by the mapped index.
			Application.LoadLevel(selectedLevel + GameData.FirstLevelIndex);
		}
		else
		{			
			// Stored so that UnLockCurrentLevel knows which level to open when it runs later,
			// after an ad succeeds or Ok is pressed on a share or review popup.
			this.selectedLevelIndex = selectedLevelNewIndex;
			this.currentInventryCallType = InventryCallType.UnLockLevel;
			
			// A ready ad is shown straight away; otherwise the panel lists the other ways to
			// unlock.
			if(Singleton<AddHelper>.Instance.IsReadyForUnLockLevelAdd())
			{
				Singleton<AddHelper>.Instance.ShowAddForUnLockingLevel();
			}
			else
			{
				ScreenHelper.CurrentScreenHelper.Hide();
	            UnLockLevelInventryController.ShowUnLockInventry();				
			}			
		}		
	}
	
	protected void ScreenDismissedEventListener(object sender,ScreenDismissedEventArgs eventArgs )
	{
		ScreenHelper.CurrentScreenHelper.Hide();
		ScreenHelper.PreviousScreenHelper.Show();
	}
	
	/// <summary>
	/// sender is cast to MessageController to read MessageType, so this handler must only be
	/// attached to message popups.
	/// </summary>
	protected void MsgButtonSelected(object sender, ButtonClickEventArgs eventArgs)
    {    	
        Debug.Log(eventArgs.CurrentButton.ToString() + "    Clicked");
        
        // If the inventory panel was the current screen, it is popped so the screen beneath it
        // comes back once the popup closes.
        if((ScreenHelper.CurrentScreenHelper != null)  && (ScreenHelper.CurrentScreenHelper.CurrentScreen == DallaTec.PanelButton.iScreen.Inventry))
        {
        	ScreenHelper.PopUpPreviousScreen();
        }
        
        if((ScreenHelper.CurrentScreenHelper != null))
        {
        	ScreenHelper.CurrentScreenHelper.Show();
        }
        switch(eventArgs.CurrentButton)
        {
            case DallaTec.PanelButton.iButton.Ok:

                this.MessageController.Hide();
 
                MessageController msg = (MessageController)sender;
                if(msg.MessageType == InGameMessage.FBPostSuccess || msg.MessageType == InGameMessage.GameReviewSuccess)
                {
                	if(this.currentInventryCallType == InventryCallType.UnLockLevel)
                	{
                		UnLockCurrentLevel();
                	}
                	if(this.currentInventryCallType == InventryCallType.LevelSolution)
                	{
                		RefreshSolutionIndicator();
                	}
                }
                
                // A purchase unlocks all levels and refreshes solutions whatever the call type.
                if(msg.MessageType == InGameMessage.PurchaseSuccessfully || msg.MessageType == InGameMessage.AlreadyPurchased )
                {
                	UnLockAllLevels();
                	RefreshSolutionIndicator();
                }
                
                if(msg.MessageType == InGameMessage.GoodLuck)
                {
                	StartGamePlay();
                } 
                
                break;

            default:
                Debug.Log("Clicked Other Button ");
                break;
        }
    }
	
	/// <summary>
	/// A failure shows a popup. A success in the solution flow closes the panel, adds a solution
	/// and counts the view. Any other call type unlocks the selected level directly, without a
	/// popup.
	/// </summary>
	protected void AddResult(object sender, InGameMessageEventArgs eventArgs)
	{		
		switch(eventArgs.Result)
		{
			case InGameMessage.NoInternetConnection:
			case InGameMessage.AddFailer:
				ScreenHelper.CurrentScreenHelper.Hide();
				MessageController.Show(eventArgs.Result,InGameMessageButton.Ok);			
				break;			
			case InGameMessage.AddSuccess	:			
				if(this.currentInventryCallType == InventryCallType.LevelSolution)
				{
					ScreenHelper.CurrentScreenHelper.Hide();
					ScreenHelper.PreviousScreenHelper.Show();
					Singleton<GameData>.Instance.IncrementSolutionCount(InventryType.Advertisment);
					RefreshSolutionIndicator();
					Singleton<GameData>.Instance.IncrementAddViewCount();
				}
				else
				{
					UnLockCurrentLevel();
				}							
				break;
				
			default:
				Debug.Log("Not Catched ..."+ eventArgs.Result.ToString());	
				break;			
				
		}	
		
		
	}
	
	/// <summary>
	/// Errors and cancels show a popup. A success marks the Facebook like as used and, in the
	/// solution flow, counts a solution; the unlock itself waits for Ok on the success popup.
	/// </summary>
	protected void FacebokResult(object sender, InGameMessageEventArgs eventArgs)
	{						
		switch(eventArgs.Result)
		{
			case InGameMessage.FBLoginError:
			case InGameMessage.FBPostError :
			case InGameMessage.FBLoginCanceled:
			case InGameMessage.FBPostCanceled:
			case InGameMessage.NoInternetConnection:
			
				ScreenHelper.CurrentScreenHelper.Hide();
				MessageController.Show(eventArgs.Result,InGameMessageButton.Ok);
				break;
				
			case InGameMessage.FBPostSuccess:
			
				ScreenHelper.CurrentScreenHelper.Hide();
				MessageController.Show(InGameMessage.FBPostSuccess,InGameMessageButton.Ok);
				Singleton<GameData>.Instance.SetInventry(InventryType.FBLike, DataBool.True);
				
				if(this.currentInventryCallType == InventryCallType.LevelSolution)
				{
	        		Singleton<GameData>.Instance.IncrementSolutionCount(InventryType.FBLike);
				}
				break;
				
			default:
				Debug.Log("Not Catched ..."+ eventArgs.Result.ToString());	
				break;			
				
		}	
		
	}
	
	/// <summary>
	/// Loading shows a popup with no buttons, which MessageDismissed later hides before restoring
	/// the current screen. Both outcomes that grant the upgrade store it before showing a popup,
	/// and the Ok on that popup unlocks all levels.
	/// </summary>
	protected void PurchaseResult(object sender, InGameMessageEventArgs eventArgs)
	{		
		switch(eventArgs.Result)
		{
			
			case InGameMessage.Loading:	
					ScreenHelper.CurrentScreenHelper.Hide();			
					MessageController.Show(eventArgs.Result,InGameMessageButton.None);												
				break;
				
			case InGameMessage.PurchaseFailed :
			
			
			case InGameMessage.PurchaseCanceled :
			case InGameMessage.InAppRestructed :
			case InGameMessage.NoInternetConnection :
			case InGameMessage.ItunesNotConnected :		
				
				ScreenHelper.CurrentScreenHelper.Hide();
				MessageController.Show(eventArgs.Result,InGameMessageButton.Ok);
				break;
				
			case InGameMessage.AlreadyPurchased:
				Singleton<GameData>.Instance.SetInventry(InventryType.Upgrade, DataBool.True);
				ScreenHelper.CurrentScreenHelper.Hide();
				MessageController.Show(InGameMessage.AlreadyPurchased,InGameMessageButton.Ok);
				break;
				
				
			case InGameMessage.PurchaseSuccessfully :
			
				Singleton<GameData>.Instance.SetInventry(InventryType.Upgrade, DataBool.True);
				ScreenHelper.CurrentScreenHelper.Hide();
				MessageController.Show(InGameMessage.PurchaseSuccessfully,InGameMessageButton.Ok);
				break;
				
			case InGameMessage.MessageDismissed:
				MessageController.Hide();
			    ScreenHelper.CurrentScreenHelper.Show();
				break;
				
			default:
				Debug.Log("Not Catched ..."+ eventArgs.Result.ToString());	
				break;			
				
		}
	}
	
	
	
	#endregion
	
}
