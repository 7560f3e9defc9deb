// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): video ads that play in simulated
// frames and end with a ShowResult. An ad is there to show when the machine is online and the
// GAME_NO_ADS setting is not 1.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
        public bool pause;
    }

    public static class Advertisement
    {
        public enum DebugLevel
        {
            None,
            Error,
            Warning,
            Info,
            Debug
        }

        /// <summary>
        /// For tests: the result a shown video ends with. Finished unless a test sets Skipped or
        /// Failed.
        /// </summary>
        public static ShowResult TestShowResult { get; set; } = ShowResult.Finished;

        public static DebugLevel debugLevel { get; set; }

        public static bool isSupported
        {
            get { return true; }
        }

        public static bool isInitialized { get; private set; }

        /// <summary>
        /// True while a video plays. The runner that plays it is destroyed by an engine reset, and
        /// then nothing is showing.
        /// </summary>
        public static bool isShowing
        {
            get { return showingOn != null; }
        }

        private static AdRunner showingOn;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Advertisement initialized: " + gameId + (testMode ? " (test mode)" : string.Empty));
        }

        public static bool isReady(string placementId)
        {
            return isInitialized && AdRunner.AdAvailable();
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = isReady(placementId) ? TestShowResult : ShowResult.Failed;
            showingOn = AdRunner.After(VideoFrames, () =>
            {
                showingOn = null;
                Debug.Log("Advertisement " + placementId + ": " + result);
                if (options.resultCallback != null)
                {
                    options.resultCallback(result);
                }
            });
        }

        private const int VideoFrames = 5;
    }
}
