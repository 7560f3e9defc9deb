/*
 * Keeps the player's level progress and purchases in PlayerPrefs. Progress is tracked as four
 * locked-level slots, LockedLevel_1 to LockedLevel_4, each defaulting to its own index; a level is
 * open when it is not in a slot and is not above the fourth. Completing the level in a slot shifts
 * the later slots down and adds one more level at the end. Inventory flags, the solution count and
 * the ad-view count are stored under the InventryType name, so renaming an enum member changes
 * which key is read.
 */
using UnityEngine;

public class GameData : Singleton<GameData>
{
    /// <summary>
    /// Number of locked-level slots; every loop here runs from slot 1 to this value inclusive.
    /// </summary>
    public const int TotalUnLockLevelIndicator = 4;
    public const int DefaultLevelSolutionsCount = 1;
    public const int DefaultFBLikeSolutionCount = 1;
    public const int DefaultGameReviewSolutionCount = 1;
    public const int DefaultAdvertismentViewSolutionCount = 1;
    public const int MaximumAdvertismentViewForSolution = 25;
    /// <summary>
    /// Build index of the first level scene; scene numbers minus this give level numbers.
    /// </summary>
    public static int FirstLevelIndex = 2;
    public const int MaximumLevel = 72;

    protected GameData()
    {
        // Runs on every construction, so GameReview is stored as True whatever value was saved
        // before.
        SetInventry(InventryType.GameReview, DataBool.True);
    }


    public void Initalise()
    {

    }

    /// <summary>
    /// Defaults to 1 when the key was never written.
    /// </summary>
    public int GetIndexForOpenedLevel()
    {
        return PlayerPrefs.GetInt("IndexForOpenedLevel", 1);
    }

    public void SetIndexForOpenedLevel(int index)
    {
        PlayerPrefs.SetInt("IndexForOpenedLevel", index);
    }

    /// <summary>
    /// Returns the last slot number whose level equals the given level, or 1 when no slot holds it,
    /// so a level outside the slots gives the same answer as slot 1.
    /// </summary>
    public int GetIndexForCurrentLevel(int level)
    {
        int indexForCurrentLevel = 1;
        for (int i = 1; i <= TotalUnLockLevelIndicator; i++)
        {
            int lockedLevelIndex = GetLevelAtIndex(i);
            if (lockedLevelIndex == level)
            {
                indexForCurrentLevel = i;
            }
        }
        return indexForCurrentLevel;
    }

    /// <summary>
    /// With the default slots {1,2,3,4}: level 5 is above slot 4 and returns false, level 3 is in a
    /// slot and returns false, and level 0 returns true.
    /// </summary>
    public bool IsLevelOpen(int level)
    {
        int maxindex = GetLevelAtIndex(TotalUnLockLevelIndicator);
        if (level > maxindex)
        {
            return false;
        }

        bool result = true;
        for (int i = 1; i <= TotalUnLockLevelIndicator; i++)
        {
            int lockedLevelIndex = GetLevelAtIndex(i);
            if (lockedLevelIndex == level)
            {
                result = false;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// An unsaved slot reads as its own index, so fresh progress behaves like slots {1,2,3,4}.
    /// </summary>
    public int GetLevelAtIndex(int index)
    {
        return PlayerPrefs.GetInt("LockedLevel_" + index, index);
    }

    /// <summary>
    /// Application.loadedLevel is the build index of the loaded scene; for example scene 5 with
    /// FirstLevelIndex 2 gives level 3.
    /// </summary>
    public int GetCurrentLevel()
    {
        return Application.loadedLevel - FirstLevelIndex;
    }

    /// <summary>
    /// Only acts when the current level is in a slot; otherwise nothing is written.
    /// </summary>
    public void UnLockCurrentLevel()
    {
        int currentLevelIndex = Application.loadedLevel - FirstLevelIndex;
        for (int i = 1; i <= TotalUnLockLevelIndicator; i++)
        {
            int lockedLevelIndex = GetLevelAtIndex(i);
            if (lockedLevelIndex == currentLevelIndex)
            {
                // If Current Level in range with One Of the Level of Locked Level Index
                // Change Locked Level Indicators
                for (int j = i + 1; j <= TotalUnLockLevelIndicator; j++)
                {
                    // Shifts each later slot down one place. For example slots {5,6,7,8} with
                    // current level 6 become {5,7,8,8} after this loop.
                    PlayerPrefs.SetInt("LockedLevel_" + (j - 1), GetLevelAtIndex(j));
                }
                // Slot 4 still holds its old value after the shift, so it becomes that value plus
                // one; the example above ends as {5,7,8,9}.
                PlayerPrefs.SetInt("LockedLevel_" + TotalUnLockLevelIndicator, GetLevelAtIndex(TotalUnLockLevelIndicator) + 1);
                break;
            }
        }
    }

    public int GetCurrentLevelSolutionsCount()
    {
        return PlayerPrefs.GetInt("LevelSolutionsCount", DefaultLevelSolutionsCount);
    }

    public void DecrementSolutionCount()
    {
        int currentLevelSolutionsCount = GetCurrentLevelSolutionsCount();
        // Never goes below zero: 3 becomes 2, and 0 or a negative stored value becomes 0.
        currentLevelSolutionsCount = currentLevelSolutionsCount < 1 ? 0 : currentLevelSolutionsCount - 1;
        PlayerPrefs.SetInt("LevelSolutionsCount", currentLevelSolutionsCount);
    }

    /// <summary>
    /// The three handled inventory types each add one solution.
    /// </summary>
    public void IncrementSolutionCount(InventryType inventryType)
    {
        int currentLevelSolutionsCount = GetCurrentLevelSolutionsCount();
        switch (inventryType)
        {
            case InventryType.FBLike:
                currentLevelSolutionsCount++;
                break;
            case InventryType.GameReview:
                currentLevelSolutionsCount++;
                break;
            case InventryType.Advertisment:
                currentLevelSolutionsCount++;
                break;
            // Other types are only logged; the count is written back unchanged.
            default:
                Debug.Log("inventryType Not Catched ..." + inventryType.ToString());
                break;
        }
        PlayerPrefs.SetInt("LevelSolutionsCount", currentLevelSolutionsCount);
    }

    public void IncrementAddViewCount()
    {
        int currentAdvertismentViewCount = PlayerPrefs.GetInt(InventryType.Advertisment.ToString() + "_Count", 0);
        currentAdvertismentViewCount++;
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString() + "_Count", currentAdvertismentViewCount);

        // From the 25th view on, every call sets the Advertisment flag to True again.
        if (currentAdvertismentViewCount >= MaximumAdvertismentViewForSolution)
        {
            PlayerPrefs.SetInt(InventryType.Advertisment.ToString(), (int)DataBool.True);
        }
    }

    public bool IsInventry(InventryType inventryType)
    {
        if (inventryType == InventryType.Advertisment)
        {
            DataBool isInventry = (DataBool)PlayerPrefs.GetInt(inventryType.ToString(), (int)DataBool.False);
            // The Advertisment flag counts as owned only while AddHelper is not ready to show a
            // level-solution ad; if an ad is ready this returns false even when the flag is set.
            if (!Singleton<AddHelper>.Instance.IsReadyForLevelSolutionAdd() && (isInventry == DataBool.True))
            {
                return true;
            }
            return false;
        }
        // Every other type is owned only when its stored value equals DataBool.True; an unsaved
        // key reads as False.
        DataBool inventryStatus = (DataBool)PlayerPrefs.GetInt(inventryType.ToString(), (int)DataBool.False);
        if (inventryStatus == DataBool.True)
        {
            return true;
        }
        return false;
    }

    public void SetInventry(InventryType inventryType, DataBool boolValue)
    {
        PlayerPrefs.SetInt(inventryType.ToString(), (int)boolValue);
        if (inventryType == InventryType.Upgrade && boolValue == DataBool.True)
        {
            // Buying the upgrade also sets the opened-level index to 4 and hides banner ads;
            // setting it to False does neither.
            SetIndexForOpenedLevel(TotalUnLockLevelIndicator);
            // To Hide Banner
            Singleton<AddHelper>.Instance.HideBannerAdds();
        } 
    }

    /// <summary>
    /// Restores starting progress: flags cleared except GameReview, ad count zero, one solution and
    /// slots {1,2,3,4}.
    /// </summary>
    public void ResetAllInInventry()
    {

        PlayerPrefs.SetInt(InventryType.FBLike.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Upgrade.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString() + "_Count", 0);
        PlayerPrefs.SetInt(InventryType.GameReview.ToString(), (int)DataBool.True);

        PlayerPrefs.SetInt("IndexForOpenedLevel", 1);
        PlayerPrefs.SetInt("LevelSolutionsCount", DefaultLevelSolutionsCount);
        PlayerPrefs.SetInt("LockedLevel_1", 1);
        PlayerPrefs.SetInt("LockedLevel_2", 2);
        PlayerPrefs.SetInt("LockedLevel_3", 3);
        PlayerPrefs.SetInt("LockedLevel_4", 4);
    }

    /// <summary>
    /// Same as ResetAllInInventry except the slots are set to {69,70,71,72}, so only the last four
    /// levels stay locked.
    /// </summary>
    public void ResetAllInInventryDeadEnd()
    {

        PlayerPrefs.SetInt(InventryType.FBLike.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Upgrade.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString() + "_Count", 0);
        PlayerPrefs.SetInt(InventryType.GameReview.ToString(), (int)DataBool.True);

        PlayerPrefs.SetInt("IndexForOpenedLevel", 1);
        PlayerPrefs.SetInt("LevelSolutionsCount", DefaultLevelSolutionsCount);
        PlayerPrefs.SetInt("LockedLevel_1", 69);
        PlayerPrefs.SetInt("LockedLevel_2", 70);
        PlayerPrefs.SetInt("LockedLevel_3", 71);
        PlayerPrefs.SetInt("LockedLevel_4", MaximumLevel);
    }
}
