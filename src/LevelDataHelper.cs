/*
 * Singleton that holds the current level's play mode, play type, targets and move counter. Level
 * setup, input and display scripts share these values through it without referencing each other.
 */
using UnityEngine;

public class LevelDataHelper : Singleton<LevelDataHelper>{

	
	
	int targetCount;
	float targetTime;
	
	
	GamePlayMode currentPlayMode;
	GamePlayType currentGamePlayType;	
	int currentMoveCount;
	
	protected LevelDataHelper()
	{
	
	}
	
	public void Initalise()
	{
		
	}
	
	public int TargetCount
	{
		set{targetCount = value;}
		get{return targetCount;}
	}
	
	public float TargetTime
	{
		set{targetTime = value;}
		get{return targetTime;}
	}
	
	public GamePlayMode CurrentPlayMode
	{
		set{currentPlayMode = value;}
		get{return currentPlayMode;}
	}
	
	public GamePlayType CurrentGamePlayType
	{
		set{currentGamePlayType = value;}
		get{return currentGamePlayType;}
	}
	
	public int CurrentMoveCount
	{
		set{currentMoveCount = value;}
		get{return currentMoveCount;}
	}
	
	public void ResetCurrentMovement()
	{
		this.CurrentMoveCount = 0;
	}
	
	
	
	public void IncrementMoveCount()
	{
		this.CurrentMoveCount++;		
	}
	
	/// <summary>
	/// There is no lower bound, so decrementing from 0 gives -1.
	/// </summary>
	public void DecrementMoveCount()
	{
		this.CurrentMoveCount--;		
	}
	
}
