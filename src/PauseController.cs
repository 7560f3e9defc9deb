/*
 * Pause screen that passes unlock and solution-indicator refresh requests to its child controllers
 * and shows like any other ScreenHelper.
 */
using UnityEngine;

public class PauseController : ScreenHelper {
	
	public SolutionIndicator	SolutionIndicator;
	public LockedLevelController LockedLevelController;
	
	public override void Show(){
		base.Show();
	}
	
	public void UnLockLevelIndex(int levelIndex){
		LockedLevelController.UnLockLevelIndex(levelIndex);
	}
	
	public void RefreshSolutionIndicator(){
		SolutionIndicator.RefreshSolutionIndicator();
	}
	
	public void UnLockAllLevelIndex(){
		LockedLevelController.UnLockAllLevelIndex();
	}
}
