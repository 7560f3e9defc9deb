/// <summary>
/// Shared game enums for flags, difficulty, play modes, messages, inventory actions, level
/// outcomes, swipes and banner kinds. Several set explicit values, so those numbers stay fixed if
/// members are reordered.
/// </summary>
public enum DataBool
{
    /// <summary>
    /// Explicit 0 and 1 let a stored integer map straight to False and True.
    /// </summary>
    False = 0,
    True = 1
}

public enum DifficultyMode
{
    Easy = 0,
    Medium = 1,
    Hard = 2
}

public enum GamePlayMode
{
    /// <summary>
    /// None is 0, the default for an unset field.
    /// </summary>
    None = 0,
    CountMode = 1,
    TimerMode = 2
}

public enum GamePlayType
{
    UserPlay,
    TutorialPlay,
    AutoPlay
}

public enum InGameMessage
{
    ThankYou,
    GoodLuck,
    Loading,
    PurchaseFailed,
    PurchaseCanceled,
    PurchaseSuccessfully,
    AlreadyPurchased,
    InAppRestructed,
    BillingNotSupported,
    NoInternetConnection,
    ItunesNotConnected,
    PlayStoreNotConnected,
    AddSuccess,
    AddFailer,
    GameReviewFailed,
    GameReviewSuccess,
    MessageDismissed,
    FBLoginError,
    FBPostError,
    FBLoginCanceled,
    FBPostCanceled,
    FBPostSuccess,
    LockedLevel,
    DeadEnd,
    TestUnlockAddSuccess,
    TestSolutionAddSuccess,
    TestFaceBookSuccess,
    TestUpgradeGameSuccess
}

public enum InGameMessageButton
{
    None,
    Ok,
    Yes,
    Yes_No,
    Ok_Cancel
}

public enum InventryCallType
{
    /// <summary>
    /// Values 0 and 1 are fixed explicitly.
    /// </summary>
    UnLockLevel = 0,
    LevelSolution = 1,
}

public enum InventryType
{
    FBLike = 0,
    GameReview = 1,
    Upgrade = 2,
    Advertisment = 3,
    Default = 4
}

public enum LevelCompleteScenario
{
    LevelSuccess,
    LevelFailedCounterComplete,
    LevelFailedTimmerComplete,
    LevelFailedMovementStuck,
    LevelSucessWithAutoPlay
}

public enum SwipeDirection
{
    /// <summary>
    /// Values run 0 to 3 in the order written.
    /// </summary>
    SwipeRight, SwipeLeft, SwipeTop, SwipeBottom
}

public enum iBanerAdd
{
    None, iAdd, AddMob
}
