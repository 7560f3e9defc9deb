using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Puralax.TileColour;

/// <summary>
/// The board's rules. It holds the level's tiles, target colour and solution, carries out swipes
/// step by step, keeps a record of them for backtracking, and reports how each swipe ends.
/// </summary>
public class TileController : MonoBehaviour {
	
	/// <summary>
	/// Wait before the first step of a swipe.
	/// </summary>
	public static float				InitalDelay = 0.1f;
	
	/// <summary>
	/// Length of each step of a swipe: a move, or one ring of a paint.
	/// </summary>
	public static float				TileTweenFirst = 0.1f;
	
	public event EventHandler<LevelCompleteEventArgs> LevelComplete;
	public event EventHandler<EventArgs> TileMovementComplete;
	
	/// <summary>
	/// Every cell of the board, blank ones included.
	/// </summary>
	public List<Tile>				TileList = new List<Tile>();
	
	public TileColour				TargetTileColour;
	
	public List<SolutionData>		SolutionDataList = new List<SolutionData>();
	
	/// <summary>
	/// The move-count bar, when the scene has one.
	/// </summary>
	public Counter					Counter;
	
	private List<UserPlayingData>	UserPlayingDataList = new List<UserPlayingData>();
	
	protected void OnLevelComplete(LevelCompleteEventArgs args){
		EventHandler<LevelCompleteEventArgs> handler = LevelComplete;
		if(handler != null){
			handler(this, args);
		}
	}
	
	protected void OnTileMovementComplete(EventArgs args){
		EventHandler<EventArgs> handler = TileMovementComplete;
		if(handler != null){
			handler(this, args);
		}
	}
	
	void Start(){
		// LevelData has set the target count by now, in its Awake.
		if(Counter != null){
			Counter.SetUpCounter();
			Counter.Refresh();
		}
	}
	
	/// <summary>
	/// Read by LevelData's Awake, so it answers from the scene's fields alone.
	/// </summary>
	public int GetMinMovementCount(){
		return SolutionDataList.Count;
	}
	
	public int GetMaxMovementCount(){
		int count = 0;
		foreach(Tile tile in TileList){
			count += tile.LinkCount;
		}
		return count;
	}
	
	public bool CanSwipeOnTile(Tile tile){
		return tile.TileColour != TileColour.Blank && tile.LinkCount > 0;
	}
	
	/// <summary>
	/// True when the neighbour that way has another colour; a blank cell counts.
	/// </summary>
	public bool CanSwipeOnTile(Tile tile, SwipeDirection direction){
		Tile neighbourTile = GetNeighbourTile(tile, direction);
		return neighbourTile != null && neighbourTile.TileColour != tile.TileColour;
	}
	
	Tile GetNeighbourTile(Tile tile, SwipeDirection direction){
		switch(direction){
			case SwipeDirection.SwipeRight:		return tile.RightTile;
			case SwipeDirection.SwipeLeft:		return tile.LeftTile;
			case SwipeDirection.SwipeTop:		return tile.TopTile;
			default:							return tile.BottomTile;
		}
	}
	
	/// <summary>
	/// Records the swipe and starts its steps. Onto a blank cell the tile moves; onto another
	/// colour it paints the neighbour and every tile joined to it by that colour.
	/// </summary>
	public void SwipeOnTile(Tile tile, SwipeDirection direction){
		Tile neighbourTile = GetNeighbourTile(tile, direction);
		
		UserPlayingData userPlayingData 		= new UserPlayingData();
		userPlayingData.SelectedTile 			= tile;
		userPlayingData.SelectedTileColour 		= tile.TileColour;
		userPlayingData.SelectedTileLinkCount 	= tile.LinkCount;
		userPlayingData.SwipeDirection 			= direction;
		userPlayingData.TargetTileColour 		= neighbourTile.TileColour;
		
		// The bar counts down before GameSceneController raises the move count.
		if(Counter != null && Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.CountMode && Singleton<LevelDataHelper>.Instance.CurrentGamePlayType == GamePlayType.UserPlay){
			Counter.StartCounterTween();
		}
		
		Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.TileMovement, 0f, false);
		
		if(neighbourTile.TileColour == TileColour.Blank){
			userPlayingData.TargetTileList.Add(neighbourTile);
			UserPlayingDataList.Add(userPlayingData);
			
			Debug.Log("Move " + tile.name + " to " + neighbourTile.name);
			StartCoroutine(MoveTile(tile, neighbourTile));
		}else{
			List<TargetTileGroupData> targetTileGroupList = GetTargetTileGroup(tile, neighbourTile);
			foreach(TargetTileGroupData data in targetTileGroupList){
				userPlayingData.TargetTileList.Add(data.ToTile);
			}
			UserPlayingDataList.Add(userPlayingData);
			
			Debug.Log("Paint from " + tile.name + " with " + tile.TileColour + " : " + targetTileGroupList.Count + " tiles");
			StartCoroutine(PaintTile(tile, targetTileGroupList));
		}
	}
	
	/// <summary>
	/// The neighbour and every tile joined to it by its colour, breadth first, so ExeOrder is the
	/// distance from the neighbour (the neighbour itself is 0).
	/// </summary>
	List<TargetTileGroupData> GetTargetTileGroup(Tile tile, Tile neighbourTile){
		List<TargetTileGroupData> targetTileGroupList = new List<TargetTileGroupData>();
		List<Tile> visitedTileList = new List<Tile>();
		TileColour groupColour = neighbourTile.TileColour;
		
		targetTileGroupList.Add(new TargetTileGroupData(tile, neighbourTile, 0));
		visitedTileList.Add(neighbourTile);
		
		// The list grows while it is walked, which makes it the breadth-first queue.
		for(int index = 0; index < targetTileGroupList.Count; index++){
			TargetTileGroupData data = targetTileGroupList[index];
			Tile[] nextTiles = { data.ToTile.RightTile, data.ToTile.LeftTile, data.ToTile.TopTile, data.ToTile.BottomTile };
			
			foreach(Tile nextTile in nextTiles){
				if(nextTile == null || nextTile.TileColour != groupColour || visitedTileList.Contains(nextTile)){
					continue;
				}
				visitedTileList.Add(nextTile);
				targetTileGroupList.Add(new TargetTileGroupData(data.ToTile, nextTile, data.ExeOrder + 1));
			}
		}
		
		return targetTileGroupList;
	}
	
	IEnumerator MoveTile(Tile tile, Tile blankTile){
		yield return new WaitForSeconds(InitalDelay);
		
		blankTile.RefreshTile(tile.TileColour, tile.LinkCount - 1);
		tile.RefreshTile(TileColour.Blank, 0);
		
		yield return new WaitForSeconds(TileTweenFirst);
		
		SwipeComplete();
	}
	
	IEnumerator PaintTile(Tile tile, List<TargetTileGroupData> targetTileGroupList){
		yield return new WaitForSeconds(InitalDelay);
		
		tile.ChangeLinkCount(tile.LinkCount - 1);
		
		int exeOrder = 0;
		foreach(TargetTileGroupData data in targetTileGroupList){
			if(data.ExeOrder != exeOrder){
				exeOrder = data.ExeOrder;
				yield return new WaitForSeconds(TileTweenFirst);
			}
			data.ToTile.ChangeColour(tile.TileColour);
		}
		
		yield return new WaitForSeconds(TileTweenFirst);
		
		SwipeComplete();
	}
	
	/// <summary>
	/// One event for each swipe: success first, then the move-counter failure, then a stuck board,
	/// else the movement is complete.
	/// </summary>
	void SwipeComplete(){
		RefreshCounter();
		
		if(IsTargetColourReached()){
			Debug.Log("Level success");
			OnLevelComplete(new LevelCompleteEventArgs(LevelCompleteScenario.LevelSuccess));
		}else if(Singleton<LevelDataHelper>.Instance.CurrentPlayMode == GamePlayMode.CountMode && Singleton<LevelDataHelper>.Instance.CurrentMoveCount >= Singleton<LevelDataHelper>.Instance.TargetCount){
			Debug.Log("Level failed : no moves left");
			OnLevelComplete(new LevelCompleteEventArgs(LevelCompleteScenario.LevelFailedCounterComplete));
		}else if(IsMovementStuck()){
			Debug.Log("Level failed : no swipe left");
			OnLevelComplete(new LevelCompleteEventArgs(LevelCompleteScenario.LevelFailedMovementStuck));
		}else{
			OnTileMovementComplete(EventArgs.Empty);
		}
	}
	
	bool IsTargetColourReached(){
		foreach(Tile tile in TileList){
			if(tile.TileColour != TileColour.Blank && tile.TileColour != TargetTileColour){
				return false;
			}
		}
		return true;
	}
	
	bool IsMovementStuck(){
		foreach(Tile tile in TileList){
			if(!CanSwipeOnTile(tile)){
				continue;
			}
			foreach(SwipeDirection direction in Enum.GetValues(typeof(SwipeDirection))){
				if(CanSwipeOnTile(tile, direction)){
					return false;
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// Undoes the last recorded swipe. GameSceneController lowers the move count first, so the bar
	/// shows the undone move.
	/// </summary>
	public void BackTrackMovement(){
		UserPlayingData userPlayingData = UserPlayingDataList[UserPlayingDataList.Count - 1];
		UserPlayingDataList.RemoveAt(UserPlayingDataList.Count - 1);
		
		userPlayingData.SelectedTile.RefreshTile(userPlayingData.SelectedTileColour, userPlayingData.SelectedTileLinkCount);
		
		foreach(Tile tile in userPlayingData.TargetTileList){
			if(userPlayingData.TargetTileColour == TileColour.Blank){
				tile.RefreshTile(TileColour.Blank, 0);
			}else{
				tile.ChangeColour(userPlayingData.TargetTileColour);
			}
		}
		
		RefreshCounter();
		
		Debug.Log("BackTrackMovement : " + userPlayingData.SelectedTile.name);
	}
	
	/// <summary>
	/// Puts every tile back as the level began and clears the record. A swipe still playing is
	/// stopped.
	/// </summary>
	public void ResetTile(){
		StopAllCoroutines();
		
		foreach(Tile tile in TileList){
			tile.ResetTile();
		}
		
		UserPlayingDataList.Clear();
		
		RefreshCounter();
	}
	
	/// <summary>
	/// Stops the bar's tween and sets it from the move count.
	/// </summary>
	void RefreshCounter(){
		if(Counter != null){
			Counter.StopCounterTween();
			Counter.Refresh();
		}
	}
	
	public void Show(){
		foreach(Tile tile in TileList){
			tile.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Hides the tiles only; this object stays active so a swipe's steps keep running.
	/// </summary>
	public void Hide(){
		foreach(Tile tile in TileList){
			tile.gameObject.SetActive(false);
		}
	}
	
	public void PlaySolutionAtIndex(int index){
		SolutionData solutionData = SolutionDataList[index];
		SwipeOnTile(solutionData.Tile, solutionData.SwipeDirection);
	}
	
	public SolutionData GetSolutionDataForindex(int index){
		return SolutionDataList[index];
	}
	
	public bool SwipeMovementMatchWithSolutionAtIndex(int index, Tile tile, SwipeDirection direction){
		SolutionData solutionData = SolutionDataList[index];
		return solutionData.Tile == tile && solutionData.SwipeDirection == direction;
	}
}
