// Tests of the progress rules kept in PlayerPrefs: lock slots, solution count, ad views, the
// upgrade flag and the resets, through GameData as the game calls it.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the progress rules that GameData keeps in PlayerPrefs by calling it directly, mostly
/// after StartAtHome and after opening scene 4, which is level 2. Slots reads the level held by
/// each lock slot, so clearing a level and the two resets can be compared as whole arrays.
/// </summary>
public class ProgressTests : GameTest
{
    static int[] Slots()
    {
        // The range starts at 1 because slots are numbered from 1 to TotalUnLockLevelIndicator,
        // which is four here; a fresh install gives {1, 2, 3, 4}.
        return Enumerable.Range(1, GameData.TotalUnLockLevelIndicator).Select(i => Data.GetLevelAtIndex(i)).ToArray();
    }

    [Fact]
    public void AFreshInstallLocksOneToFourAndClearingALevelShiftsTheSlots()
    {
        StartAtHome();
        Engine.Open(4);
        Engine.Frame();
        // A fresh install holds levels 1 to 4 and counts none of them as open; in scene 4 the
        // current level is 2.
        Assert.Equal(new[] { 1, 2, 3, 4 }, Slots());
        Assert.False(Data.IsLevelOpen(1));
        Assert.False(Data.IsLevelOpen(5));
        Assert.Equal(2, Data.GetCurrentLevel());

        // Clearing level 2 removes it from slot 2, pulls the rest up and adds 5, giving {1, 3, 4,
        // 5}. Level 5 is in a slot but still not open, and the index lookups follow the shifted
        // slots.
        Data.UnLockCurrentLevel();
        Assert.Equal(new[] { 1, 3, 4, 5 }, Slots());
        Assert.True(Data.IsLevelOpen(2));
        Assert.False(Data.IsLevelOpen(5));
        Assert.False(Data.IsLevelOpen(6));
        Assert.Equal(2, Data.GetIndexForCurrentLevel(3));
        Assert.Equal(4, Data.GetIndexForCurrentLevel(5));
        Assert.Equal(1, Data.GetIndexForCurrentLevel(2));

        // A level no slot holds any more moves nothing.
        Data.UnLockCurrentLevel();
        Assert.Equal(new[] { 1, 3, 4, 5 }, Slots());
    }

    [Fact]
    public void SolutionsAreSpentDownToZeroAndRewardedOnlyByRewardTypes()
    {
        Assert.Equal(1, Data.GetCurrentLevelSolutionsCount());
        // Two decrements from one stop at zero rather than going to -1.
        Data.DecrementSolutionCount();
        Data.DecrementSolutionCount();
        Assert.Equal(0, Data.GetCurrentLevelSolutionsCount());

        Data.IncrementSolutionCount(InventryType.FBLike);
        Data.IncrementSolutionCount(InventryType.GameReview);
        Data.IncrementSolutionCount(InventryType.Advertisment);
        Data.IncrementSolutionCount(InventryType.Upgrade);
        Data.IncrementSolutionCount(InventryType.Default);
        // From 0, only FBLike, GameReview and Advertisment add one each, giving 3; Upgrade and
        // Default add nothing.
        Assert.Equal(3, Data.GetCurrentLevelSolutionsCount());
    }

    [Fact]
    public void TwentyFiveAdViewsUseUpTheAdRewardWhileNoAdIsReady()
    {
        Settings(offline: false, noAds: "1");
        StartAtHome();
        // 24 views are not enough, and the 25th marks the ad reward as used.
        for (int i = 0; i < 24; i++) Data.IncrementAddViewCount();
        Assert.False(Data.IsInventry(InventryType.Advertisment));
        Data.IncrementAddViewCount();
        Assert.True(Data.IsInventry(InventryType.Advertisment));

        // With GAME_NO_ADS cleared the reward reads as unused again, so the result follows the
        // setting at the time of the call.
        Settings(offline: false, noAds: null);
        Assert.False(Data.IsInventry(InventryType.Advertisment));
    }

    [Fact]
    public void TheUpgradeOpensIndexFourAndKeepsTheBannerHidden()
    {
        StartAtHome();
        Engine.Open(4);
        Engine.Frame();
        Assert.Contains("Banner ad: shown", Show());

        // After one frame the upgrade opens index 4 and hides the banner, both here and in the
        // next level scene.
        Data.SetInventry(InventryType.Upgrade, DataBool.True);
        Engine.Frame();
        Assert.True(Data.IsInventry(InventryType.Upgrade));
        Assert.Equal(4, Data.GetIndexForOpenedLevel());
        Assert.Contains("Banner ad: hidden", Show());

        Engine.Open(5);
        Engine.Frame();
        Assert.Contains("Banner ad: hidden", Show());
    }

    [Fact]
    public void BothResetsClearTheRewardsAndReseatTheSlots()
    {
        StartAtHome();
        Data.SetInventry(InventryType.FBLike, DataBool.True);
        Data.SetInventry(InventryType.Upgrade, DataBool.True);
        Data.IncrementAddViewCount();
        Data.DecrementSolutionCount();

        // ResetAllInInventry restores the fresh slots, the opened index and the one solution, and
        // clears the ad count and the FBLike and Upgrade flags, yet leaves GameReview marked.
        Data.ResetAllInInventry();
        Assert.Equal(new[] { 1, 2, 3, 4 }, Slots());
        Assert.Equal(1, Data.GetIndexForOpenedLevel());
        Assert.Equal(1, Data.GetCurrentLevelSolutionsCount());
        Assert.False(Data.IsInventry(InventryType.FBLike));
        Assert.False(Data.IsInventry(InventryType.Upgrade));
        Assert.True(Data.IsInventry(InventryType.GameReview));
        Assert.Equal(0, PlayerPrefs.GetInt("Advertisment_Count"));

        Data.SetInventry(InventryType.Upgrade, DataBool.True);
        // The dead-end reset seats levels 69 to 72 instead and also clears the upgrade.
        Data.ResetAllInInventryDeadEnd();
        Assert.Equal(new[] { 69, 70, 71, 72 }, Slots());
        Assert.Equal(1, Data.GetIndexForOpenedLevel());
        Assert.False(Data.IsInventry(InventryType.Upgrade));
    }
}
