/*
 * Turns a mouse press and release into one swipe event on a tile during user play, and turns a
 * bare release into an auto-play event. A press raycasts at the cursor to find the Tile and
 * remembers the hit point. A release measures the drag, reduces it to one of four directions and
 * raises InteractionComplete with a shared args object. Both paths stay inert until
 * SetInteraction(true) is called, and both read the play type and mode from the LevelDataHelper
 * singleton.
 */
using UnityEngine;
using System;
/// <summary>
/// Carries the tile that was pressed and the main direction of the drag that started on it.
/// </summary>
public class InteractionCompleteEventArgs : EventArgs
{
	public Tile SelectedTile;
	public SwipeDirection Direction;
}
public class InteractionController : MonoBehaviour {
		
	public event EventHandler<InteractionCompleteEventArgs> InteractionComplete;
	public event EventHandler<EventArgs> AutoPlayInteractionComplete;
	
	/// <summary>
	/// Defaults to false, so all input is ignored until SetInteraction(true) is called.
	/// </summary>
	bool CanInteract;
	Tile SelectedTile ;
	
	Vector2 touchStartPoint;
	Vector2 touchEndPoint;
	
	/// <summary>
	/// One instance is made in Start and reused for every swipe, so a listener that keeps a
	/// reference to it will see its fields change on the next swipe.
	/// </summary>
	InteractionCompleteEventArgs InteractionCompleteEventArgs;
	
	protected void OnInteractionComplete(InteractionCompleteEventArgs args)
	{
		if ( InteractionComplete != null )
		{
			InteractionComplete(this,args);
		}
	}
	
	protected void OnAutoPlayInteractionComplete(EventArgs args)
	{
		if ( AutoPlayInteractionComplete != null )
		{
			AutoPlayInteractionComplete(this,args);
		}
	}
	
	// Use this for initialization
	void Start () {
			
		InteractionCompleteEventArgs = new InteractionCompleteEventArgs();		
	}
	
	public void SetInteraction(bool value )
	{
		CanInteract = value;
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(Input.GetMouseButtonDown(0))
		{
			if(CanInteract && Singleton<LevelDataHelper>.Instance.CurrentGamePlayType == GamePlayType.UserPlay)
			{
				if(Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.CountMode || Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.TimerMode)
				{
		            SelectedTile = null;
		            // A zero direction makes the 2D raycast a point test at the cursor's world
		            // position. A press that misses every collider leaves SelectedTile null, so no
		            // swipe follows.
		            var Hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector3.zero);
		            if(Hit.collider != null)
		            {
			            SelectedTile = Hit.collider.GetComponent<Tile>();
			            touchStartPoint = Hit.point;
		            }		            
				}
			}
		}
				
		if(Input.GetMouseButtonUp(0))
		{
			if(CanInteract && Singleton<LevelDataHelper>.Instance.CurrentGamePlayType == GamePlayType.UserPlay)
			{
				if(Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.CountMode || Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.TimerMode)
				{
					if(SelectedTile != null)
					{											
						// The start is the raycast hit point and the end is the raw cursor point.
						// A drag of 0.01 world units or less counts as a tap and raises nothing.
						touchEndPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						float len = (touchStartPoint - touchEndPoint).magnitude;			
						if(len > 0.01f)
						{
							var direction = SwipeDirection.SwipeRight;
							
							Vector2 swipeVector = Vector2.zero;
							Vector2 Swipe = touchEndPoint - touchStartPoint;
					        // The larger axis wins and a tie goes vertical: a drag of (0.5, -0.8)
					        // gives SwipeBottom, and a drag of (1, 1) gives SwipeTop.
					        if (Mathf.Abs(Swipe.x) > Mathf.Abs(Swipe.y)) 
					        {
					            swipeVector = Vector2.right * Mathf.Sign(Swipe.x);
					        } 
					        else 
					        {
					            swipeVector = Vector2.up * Mathf.Sign(Swipe.y);
					        }
					        if (swipeVector.x != 0.0f) 
					        {
					            if (swipeVector.x > 0.0f) 
					            {
					            	direction = SwipeDirection.SwipeRight;
					            } 
					            else 
					            {
					            	direction = SwipeDirection.SwipeLeft;
					            }
					        }
					        if (swipeVector.y != 0.0f) 
					        {
					            if (swipeVector.y > 0.0f) 
					            {
					            	direction = SwipeDirection.SwipeTop;
					            } 
					            else 
					            {
					            	direction = SwipeDirection.SwipeBottom;
					            }
					        }
					        InteractionCompleteEventArgs.SelectedTile = SelectedTile;
					        InteractionCompleteEventArgs.Direction = direction;
	   				        OnInteractionComplete(InteractionCompleteEventArgs);
			
						}		
					}
				}
			}	
					
			// Auto play needs only a release, not a tile or swipe, and only while the mode is
			// GamePlayMode.None.
			if(CanInteract && Singleton<LevelDataHelper>.Instance.CurrentGamePlayType == GamePlayType.AutoPlay && Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.None)
			{
				OnAutoPlayInteractionComplete(System.EventArgs.Empty);
			}		
		}
	
		
		
	}
}
