/*
 * On an unlock, refreshes the unlocked-level display first, then tells the locked-level display to
 * open one index or all of them.
 */
using UnityEngine;

public class LevelSelectionScreenController : ScreenHelper {

	public LockedLevelController LockedLevelController;
	public UnLockedLevelController UnLockedLevelController;
	
	public void UnLockLevelIndex(int levelIndex)
	{
		UnLockedLevelController.Refresh();
		LockedLevelController.UnLockLevelIndex(levelIndex);
	}
	
	public void UnLockAllLevelIndex()
	{
		UnLockedLevelController.Refresh();
		LockedLevelController.UnLockAllLevelIndex();
	}
}
