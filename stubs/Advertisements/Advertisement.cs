// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): video ads that play in simulated
// frames and end with a ShowResult. A video is there to show when the machine is online and the
// GAME_NO_ADS setting is neither 1 nor video.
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
            None
        }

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
            return isInitialized && AdRunner.AdAvailable()
                && Environment.GetEnvironmentVariable("GAME_NO_ADS") != "video";
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = isReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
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
