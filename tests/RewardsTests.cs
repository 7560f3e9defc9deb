// Tests of the rewards: ads, sharing, the review and the upgrade purchase, through the scene
// controllers' inventories and messages.
using DallaTec.PanelButton;
using Facebook.Unity;
using Store;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs each way of earning a reward through the game's buttons and message boxes: an ad, a
/// Facebook share, a review and the upgrade purchase. The network, ad, login, share and store
/// outcomes are set before each click. Results are read from the message text, from GameData's
/// opened index and solution count, and from the HUD.
/// </summary>
public class RewardsTests : GameTest
{
    /// <summary>Opens level 2 with no solution left, paused, with the Solution Options open.</summary>
    static void OpenSolutionOptions()
    {
        // Spending the one free solution first makes Solution open the options rather than replay;
        // scene 4 is level 2.
        Data.DecrementSolutionCount();
        Engine.Open(4);
        Engine.Frame();
        Run("tap", "click Pause", "click Solution");
        Assert.Contains("Solution Options", Show());
    }

    [Fact]
    public void AnAdOpensTheNextSlotAndOfflineSaysNoNetwork()
    {
        // Offline, the ad for slot 2 fails with No Network and the slot stays shut; online, the
        // first click opens the slot and the second opens the level.
        Settings(offline: true, noAds: null);
        StartAtHome();
        Run("click Play", "click Level 2");
        Assert.Contains("\"No  Network\"", Show());
        Assert.Equal(1, Data.GetIndexForOpenedLevel());

        Run("click Ok");
        Settings(offline: false, noAds: null);
        Run("click Level 2");
        Assert.Equal(2, Data.GetIndexForOpenedLevel());
        Run("click Level 2");
        Assert.Contains("Scene 4: Level 2", Show());
    }

    [Fact]
    public void AnAdForASolutionAddsOneAndCountsAViewAndNoAdFailsToLoad()
    {
        Settings(offline: false, noAds: "1");
        StartAtHome();
        OpenSolutionOptions();
        // With no ad ready the ad fails to load; once one is ready, watching it adds a solution
        // and counts one view.
        Run("click Watch Ad");
        Assert.Contains("\"Failed To Load Ad\"", Show());

        Run("click Ok");
        Settings(offline: false, noAds: null);
        Run("click Solution", "click Watch Ad", "wait 2");
        Assert.Equal(1, Data.GetCurrentLevelSolutionsCount());
        Assert.Equal(1, PlayerPrefs.GetInt("Advertisment_Count"));
        Assert.Contains("Solutions Left [1]", Show());
    }

    [Fact]
    public void AShareUnlocksTheSlotOnceAcknowledgedAndCancelOrLoginErrorSaySo()
    {
        Settings(offline: false, noAds: "1");
        StartAtHome();
        // A login error and then a cancelled share both leave the reward unset; a successful share
        // marks FBLike but opens slot 2 only when Ok is clicked.
        FB.TestLoginOutcome = FB.TestOutcome.Error;
        Run("click Play", "click Level 2", "click Share");
        Assert.Contains("\"FB  Login  Error\"", Show());

        FB.TestLoginOutcome = FB.TestOutcome.Success;
        FB.TestShareOutcome = FB.TestOutcome.Cancelled;
        Run("click Ok", "click Level 2", "click Share");
        Assert.Contains("\"FB  Post  Cancelled\"", Show());
        Assert.False(Data.IsInventry(InventryType.FBLike));

        FB.TestShareOutcome = FB.TestOutcome.Success;
        Run("click Ok", "click Level 2", "click Share");
        Assert.Contains("\"Thank  You\"", Show());
        Assert.True(Data.IsInventry(InventryType.FBLike));
        Assert.Equal(1, Data.GetIndexForOpenedLevel());
        Run("click Ok");
        Assert.Equal(2, Data.GetIndexForOpenedLevel());
    }

    [Fact]
    public void AShareOrAReviewCreditsASolution()
    {
        StartAtHome();
        OpenSolutionOptions();
        // A share from the options adds a solution once Ok closes the message.
        Run("click Share");
        Assert.Contains("\"Thank  You\"", Show());
        Run("click Ok", "wait 2");
        Assert.Equal(1, Data.GetCurrentLevelSolutionsCount());
        Assert.Contains("Solutions Left [1]", Show());

        // The review button is never shown once the review is marked done; its click is sent as the button would.
        Data.DecrementSolutionCount();
        Run("click Solution");
        GameSceneController game = (GameSceneController)Object.FindObjectOfType(typeof(GameSceneController));
        // From zero again, the review adds one solution and shows the thank-you message.
        game.InventryButtonClickEventListener(new ButtonClickEventArgs { CurrentScreen = iScreen.Inventry, CurrentButton = iButton.GameReview });
        Run("wait 1");
        Assert.Contains("\"Thank  You\"", Show());
        Assert.Equal(1, Data.GetCurrentLevelSolutionsCount());
    }

    [Fact]
    public void TheUpgradeBoughtOpensEverySlotAndUnpaidItFails()
    {
        StartAtHome();
        OpenSolutionOptions();
        // With the default failed answer the purchase fails, and the HUD still shows no solutions
        // and the locked items.
        Run("click Upgrade", "click Buy");
        Assert.Contains("\"Purchase  Failed\"", Show());
        Assert.False(Data.IsInventry(InventryType.Upgrade));

        Run("click Ok");
        Assert.Contains("Solutions Left [0]", Show());
        Assert.Contains("[Locked]", Show());
        // A purchased answer gives unlimited solutions, opens index 4 and removes every Locked
        // mark.
        AppStore.TestAnswer = PurchaseState.Purchased;
        Run("click Solution", "click Upgrade", "click Buy");
        Assert.Contains("\"Thank  You\"", Show());
        Run("click Ok", "wait 2");
        Assert.True(Data.IsInventry(InventryType.Upgrade));
        Assert.Equal(4, Data.GetIndexForOpenedLevel());
        string shown = Show();
        Assert.Contains("Solutions Left [Unlimited]", shown);
        Assert.DoesNotContain("[Locked]", shown);
    }

    [Fact]
    public void APurchaseFailsWhenTheStoreNeverConnected()
    {
        // The store starts offline, so even with the network back and a purchased answer the buy
        // fails, and Ok is offered.
        Settings(offline: true, noAds: null);
        StartAtHome();
        Settings(offline: false, noAds: null);
        AppStore.TestAnswer = PurchaseState.Purchased;
        OpenSolutionOptions();
        Run("click Upgrade", "click Buy");
        Assert.Contains("\"Purchase  Failed\"", Show());
        Assert.Contains("Ok (button)", Show());
        Assert.False(Data.IsInventry(InventryType.Upgrade));
    }
}
