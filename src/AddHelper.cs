/*
 * Picks and shows an ad for level solutions or level unlocking, then reports the outcome to
 * subscribers through AddHelperResult. A Unity Ads video placement is tried first, then a loaded
 * AdMob interstitial. If neither is available, the event reports either no connection or failure.
 * Callers need to run InitaliseVideoAdds, InitaliseInterstitialAdds and InitaliseBannerAdds before
 * asking for ads or letting Update run, because the ready checks and the banner loop use the AdMob
 * objects those methods create. Most outcomes arrive later from ad callbacks, and banner
 * visibility is only a requested flag that Update applies each frame.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AddHelper : Singleton<AddHelper> {

    #region Instance Member

    /// <summary>
    /// Raised with AddSuccess, AddFailer or NoInternetConnection. For shown ads it fires from the
    /// ad callbacks, not from the Show call.
    /// </summary>
    public event EventHandler<InGameMessageEventArgs> AddHelperResult;
    
    private string UnityAddID = "YOUR_UNITY_ADS_GAME_ID";
    /// <summary>
    /// Unity Ads placement name, passed to isReady and Show.
    /// </summary>
    private string UnitySkippingAdd = "androidSkippingAdd";
    private string AddMobBannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    private string AddMobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    
    private BannerView addMobBanner;
    private InterstitialAd addMobInterstitial;
    /// <summary>
    /// Banner visibility that callers want. Update compares it with CurrentBannerAdd and calls Show
    /// or Hide only when the two differ.
    /// </summary>
    private bool isBannerAdd = true;
    /// <summary>
    /// What Update last applied to the banner. It stops Show or Hide from being called again every
    /// frame.
    /// </summary>
    private iBanerAdd CurrentBannerAdd;

    #endregion

    #region Test Method

    /// <summary>
    /// Test Methods
    ///  
    /// </summary>
    
    public void ShowTestAddForLevelSolutions() {        
        // Both test methods always raise AddSuccess at once.
        OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
    }

    public void ShowTestAddForUnLockingLevel() {
        OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
    }

    /// <summary>
    /// The null check lets results be raised when no one has subscribed.
    /// </summary>
    protected void OnAddHelperResult(InGameMessageEventArgs args) {
        if (AddHelperResult != null) {
            AddHelperResult(this, args);
        }
    }
    #endregion

    #region Public Method

    /// <summary>
    /// Only records the wish. The banner is actually hidden on the next Update.
    /// </summary>
    public void HideBannerAdds() {
        isBannerAdd = false;
        Debug.Log("Banner Add Hide");
    }

    public void ShowBannerAdds() {

        // Once the Upgrade inventory item is owned, the flag is never set back to true, so the
        // banner stays hidden.
        if (Singleton<GameData>.Instance.IsInventry(InventryType.Upgrade))
            return;

        isBannerAdd = true;
        Debug.Log("Banner Add Show");
    }

    /// <summary>
    /// Offline also counts as ready, so a following ShowAddForLevelSolutions reports
    /// NoInternetConnection instead of being blocked. Needs addMobInterstitial to exist, so
    /// InitaliseInterstitialAdds must have run.
    /// </summary>
    public Boolean IsReadyForLevelSolutionAdd() {

        Boolean isReady = false;

        if (Advertisement.isInitialized && Advertisement.isReady(UnitySkippingAdd)) {
            isReady = true;
        }
        else if (addMobInterstitial.IsLoaded()) {
            isReady = true;
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable) {
            isReady = true;
        }

        return isReady;
    }

    /// <summary>
    /// Uses the same three checks, in the same order, as IsReadyForLevelSolutionAdd.
    /// </summary>
    public Boolean IsReadyForUnLockLevelAdd() {

        Boolean isReady = false;

        if (Advertisement.isInitialized && Advertisement.isReady(UnitySkippingAdd)) {
            isReady = true;
        }
        else if (addMobInterstitial.IsLoaded()) {
            isReady = true;
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable) {
            isReady = true;
        }
        
        return isReady;
    }

    /// <summary>
    /// For the video and interstitial branches no result is raised here. It comes from
    /// HandleShowResult or OnAdmobInterstitislClosed once the ad ends.
    /// </summary>
    public void ShowAddForUnLockingLevel() {

        //show UnitySkippingAdd
        if (Advertisement.isInitialized && Advertisement.isReady(UnitySkippingAdd)) {
            ShowVideoAdds();
        }

        //show AddMob InterstitialAdd
        else if (addMobInterstitial.IsLoaded()) {
            ShowInterstitialAdds();
        }

        else if (Application.internetReachability == NetworkReachability.NotReachable) {
            // Offline is checked only after both ad sources fail, so an ad that is already loaded
            // can still be shown without a connection.
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.NoInternetConnection));            
        }
        else {
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
        }
    }

    /// <summary>
    /// Same fallback order and result reporting as ShowAddForUnLockingLevel.
    /// </summary>
    public void ShowAddForLevelSolutions() {

        //show UnitySkippingAdd
        if (Advertisement.isInitialized && Advertisement.isReady(UnitySkippingAdd)) {
            ShowVideoAdds();
        }

        //show AddMob InterstitialAdd
        else if (addMobInterstitial.IsLoaded()) {
            ShowInterstitialAdds();
        }

        else if (Application.internetReachability == NetworkReachability.NotReachable) {
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.NoInternetConnection));
        }
        else {
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
        }
    }

    public void ClearAllAdds(){
    	
    }    

    #endregion

    #region BannerAdd

    public void InitaliseBannerAdds() {

        // A smart banner anchored at the top of the screen.
        addMobBanner = new BannerView(AddMobBannerID, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        addMobBanner.LoadAd(request);
        // Starts the flag as not loaded, so Update keeps the banner hidden until
        // OnAdmobBannerLoaded sets it.
        addMobBanner.loaded = false;
        addMobBanner.AdLoaded += OnAdmobBannerLoaded;
        addMobBanner.AdFailedToLoad += OnAdmobBannerFailedToLoad;
        
        // Hidden at first with CurrentBannerAdd None, so the first Update after loading, with
        // isBannerAdd true, calls Show once.
        addMobBanner.Hide();
        CurrentBannerAdd = iBanerAdd.None; 
    }

    private void oniAddBannerLoaded() {
        Debug.Log("oniAddBannerLoaded...");
    }

    private void oniAddBannerClicked() {
        Debug.Log("oniAddBannerClicked...");
    }

    private void OnAdmobBannerLoaded(System.Object sender, EventArgs args) {
        // Update reads this flag to decide whether the banner may be shown.
        addMobBanner.loaded = true;
        Debug.Log("onAdmobBannerLoaded...");
    }

    private void OnAdmobBannerFailedToLoad(System.Object sender, EventArgs args) {
        addMobBanner.loaded = false;
        Debug.Log("OnAdmobBannerFailedToLoad...");
    }

    #endregion

    #region InterstitialAdd

    /// <summary>
    /// Creates and loads the first interstitial. The same six handlers are attached again in
    /// RecreateInterstitialAdds.
    /// </summary>
    public void InitaliseInterstitialAdds() {

        addMobInterstitial = new InterstitialAd(AddMobInterstitialID);
        AdRequest request = new AdRequest.Builder().Build();        
        addMobInterstitial.LoadAd(request);
        addMobInterstitial.AdLoaded += OnAdmobInterstitislLoaded;
        addMobInterstitial.AdFailedToLoad += OnAdmobInterstitislFailedToLoad;
        addMobInterstitial.AdClosing += OnAdmobInterstitislClosing;
        addMobInterstitial.AdClosed += OnAdmobInterstitislClosed;
        addMobInterstitial.AdOpened += OnAdmobInterstitislOpened;
        addMobInterstitial.AdLeftApplication += OnAdmobInterstitislLeftApplication;
    }

    /// <summary>
    /// Handlers are detached before Destroy so the old object can no longer call in. A new
    /// interstitial is then created and loaded, because an AdMob interstitial object is shown only
    /// once.
    /// </summary>
    private void RecreateInterstitialAdds() {

        addMobInterstitial.AdLoaded -= OnAdmobInterstitislLoaded;
        addMobInterstitial.AdFailedToLoad -= OnAdmobInterstitislFailedToLoad;
        addMobInterstitial.AdClosing -= OnAdmobInterstitislClosing;
        addMobInterstitial.AdClosed -= OnAdmobInterstitislClosed;
        addMobInterstitial.AdOpened -= OnAdmobInterstitislOpened;
        addMobInterstitial.AdLeftApplication -= OnAdmobInterstitislLeftApplication;
        
        addMobInterstitial.Destroy();    // Delete Previous AddMobInterstitialAdd

        addMobInterstitial = new InterstitialAd(AddMobInterstitialID);
        AdRequest request = new AdRequest.Builder().Build();
        addMobInterstitial.LoadAd(request);
        addMobInterstitial.AdLoaded += OnAdmobInterstitislLoaded;
        addMobInterstitial.AdFailedToLoad += OnAdmobInterstitislFailedToLoad;
        addMobInterstitial.AdClosing += OnAdmobInterstitislClosing;
        addMobInterstitial.AdClosed += OnAdmobInterstitislClosed;
        addMobInterstitial.AdOpened += OnAdmobInterstitislOpened;
        addMobInterstitial.AdLeftApplication += OnAdmobInterstitislLeftApplication;
    }

    private void OnAdmobInterstitislLoaded(System.Object sender, EventArgs args) {
        Debug.Log("OnAdmobInterstitislLoaded...");
    }

    private void OnAdmobInterstitislFailedToLoad(System.Object sender, EventArgs args) {
        Debug.Log("OnAdmobInterstitislFailedToLoad...");
    }

    /// <summary>
    /// Hides the banner while the interstitial covers the screen.
    /// </summary>
    private void OnAdmobInterstitislOpened(System.Object sender, EventArgs args) {
        HideBannerAdds();
        Debug.Log("OnAdmobInterstitislOpened...");
    }

    private void OnAdmobInterstitislClosing(System.Object sender, EventArgs args) {
        Debug.Log("JellyBiscuits:- OnAdmobInterstitislClosing...");
    }

    /// <summary>
    /// Brings back the banner (unless the player owns Upgrade) and reports success. It then loads
    /// the next interstitial, so IsLoaded turns true again later.
    /// </summary>
    private void OnAdmobInterstitislClosed(System.Object sender, EventArgs args) {
        ShowBannerAdds();
        OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
        RecreateInterstitialAdds();
        Debug.Log("OnAdmobInterstitislClosed...");
    }

    private void OnAdmobInterstitislLeftApplication(System.Object sender, EventArgs args) {
        Debug.Log("OnAdmobInterstitislLeftApplication...");
    }

    /// <summary>
    /// Does nothing, and raises no result, if the interstitial has not loaded.
    /// </summary>
    public void ShowInterstitialAdds() {
        if (addMobInterstitial.IsLoaded()) {
            addMobInterstitial.Show();
        }
    }
    
    #endregion 

    #region UnityAddProperties

    public Boolean isUnityAddPlaying {
        get {
            return Advertisement.isShowing;
        }
    }

    public Boolean isUnityAddSupported {
        get {
            return Advertisement.isSupported;
        }
    }

    public Boolean isUnityAddInitialized {
        get {
            return Advertisement.isInitialized;
        }
    }
    #endregion

    #region InitaliseVideoAdds

    /// <summary>
    /// Only one branch runs. Initialize is reached only when Unity Ads is supported, not yet
    /// initialized and the game ID is set; its false argument turns test mode off.
    /// </summary>
    public void InitaliseVideoAdds() {

        if (!Advertisement.isSupported) {
            Debug.LogWarning("Unity Ads is not supported on the current runtime platform.");
        }

        else if (Advertisement.isInitialized) {
            Debug.LogWarning("Unity Ads is already initialized.");
        }

        else if (string.IsNullOrEmpty(UnityAddID)) {
            Debug.LogError("The game ID value is not set. A valid game ID is required to initialize Unity Ads.");
        }

        else {
            Advertisement.Initialize(UnityAddID, false);
        }

        // Runs whichever branch was taken, so Unity Ads logging is always turned off.
        Advertisement.debugLevel = Advertisement.DebugLevel.None;
    }

    #endregion

    #region ShowVideoAdds

    /// <summary>
    /// Without a ready placement nothing happens and no result is raised. ShowAddForUnLockingLevel
    /// and ShowAddForLevelSolutions check readiness first.
    /// </summary>
    public void ShowVideoAdds() {

        if (Advertisement.isInitialized && Advertisement.isReady(UnitySkippingAdd)) {

            // The banner is hidden for the video and brought back in HandleShowResult.
            HideBannerAdds();
            var options = new ShowOptions { resultCallback = HandleShowResult };
            options.pause = true;
            Advertisement.Show(UnitySkippingAdd, options);
        }
    }

    /// <summary>
    /// Both Finished and Skipped count as AddSuccess. On Failed, a loaded interstitial is shown
    /// instead, and its close handler reports success. Otherwise the banner comes back and
    /// AddFailer is raised.
    /// </summary>
    private void HandleShowResult(ShowResult result) {

        switch (result) {

            case ShowResult.Finished:

                ShowBannerAdds();
                Debug.Log("The Uity ad was successfully shown.");
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
                break;

            case ShowResult.Failed:

                //UnitySkippingAdd is not ready showAddMob InterstitialAdds

                if (addMobInterstitial.IsLoaded()) {
                    ShowInterstitialAdds();
                }
                else {
                    ShowBannerAdds();
                    OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
                }
                 
                Debug.Log("The Unity ad Failed To show.");
                
                break;

            case ShowResult.Skipped:
                ShowBannerAdds();
                Debug.Log("The Uity ad was successfully shown.");
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));

                break;
        }
    }

    #endregion  

    /// <summary>
    /// Applies isBannerAdd to the AdMob banner. Example: the banner loads while isBannerAdd is
    /// true, so Show runs once and CurrentBannerAdd becomes AddMob. After HideBannerAdds, the next
    /// frame calls Hide and sets None. Expects InitaliseBannerAdds to have run.
    /// </summary>
    void Update() {
        if (!isBannerAdd) {
            if (CurrentBannerAdd != iBanerAdd.None) {
                addMobBanner.Hide();
                CurrentBannerAdd = iBanerAdd.None;
                Debug.Log("Hide Banner Adds ...");
            }            
        }
        else if (addMobBanner.loaded) {
            if (CurrentBannerAdd != iBanerAdd.AddMob) {
                addMobBanner.Show();
                CurrentBannerAdd = iBanerAdd.AddMob;
                Debug.Log("View AddMob...");
            }
        }
        
        else {
            // Covers a requested banner that has not loaded or has failed: it stays hidden until
            // the loaded flag turns true.
            if(CurrentBannerAdd != iBanerAdd.None){

                addMobBanner.Hide();
                CurrentBannerAdd = iBanerAdd.None;
                Debug.Log("Non Of Banner Adds Showing ...");
            }            
        }
    }
}
