/*
 * Level component that, in Awake, turns the TileController's minimum and maximum move counts into
 * a target count and target time for the chosen difficulty. It publishes these targets and the
 * play mode to the LevelDataHelper singleton and resets the move counter to zero.
 */
using UnityEngine;



public class LevelCompleteEventArgs : System.EventArgs
{
	public LevelCompleteScenario Scenario;
	
	public LevelCompleteEventArgs(LevelCompleteScenario scenario)
	{
		Scenario = scenario;
	}
	
}

public class LevelData : MonoBehaviour {

	public GamePlayMode GamePlayMode;
	public DifficultyMode DifficultyMode;
	
	
	public void Awake()
	{
		TileController tileController = GetComponent<TileController>();		
		int minCount = tileController.GetMinMovementCount();
		int maxCount = tileController.GetMaxMovementCount();
		
		int targetCount = 0;
		float targetTime = 0;
		
		// With a minimum of 10 and a maximum of 20: Easy gives time 50 and count 20, Medium gives
		// 40 and 15, and Hard gives 30 and 10. Any other difficulty leaves both at zero.
		switch(this.DifficultyMode)
		{
			case DifficultyMode.Easy: targetTime = minCount * 5;
					                  targetCount = maxCount;
					                  break;
			case DifficultyMode.Medium : targetTime = minCount * 4;
					                     targetCount = minCount + (int)( (maxCount - minCount)* 0.5f);
					                     break;
			case DifficultyMode.Hard   : targetTime = minCount * 3;
					                     targetCount = minCount;
		                                 break;
		}
		Singleton<LevelDataHelper>.Instance.CurrentPlayMode = this.GamePlayMode;
		Singleton<LevelDataHelper>.Instance.TargetCount = targetCount;
		Singleton<LevelDataHelper>.Instance.TargetTime = targetTime;
		Singleton<LevelDataHelper>.Instance.CurrentMoveCount = 0;
		
		// GamePlayMode.None runs anyway; the log is the only warning, and swipe input then ignores the
		// level.
		if(this.GamePlayMode == GamePlayMode.None)
		{
			Debug.Log("===============================================Pls change game play mode to timmer or counter ==================");
		}

	}
	
	

}
