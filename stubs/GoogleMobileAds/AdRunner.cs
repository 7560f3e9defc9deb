// Stand-in for the Google Mobile Ads SDK: the object that delivers the SDK's events on later
// frames, and whether an ad is there to load.
using System;
using System.Collections;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    internal class AdRunner : MonoBehaviour
    {
        private static AdRunner instance;

        /// <summary>
        /// An ad loads when the machine is online and GAME_NO_ADS is not 1 (read on each load).
        /// </summary>
        public static bool AdAvailable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable
                && Environment.GetEnvironmentVariable("GAME_NO_ADS") != "1";
        }

        /// <summary>
        /// Runs the action the given number of frames from now (at least one).
        /// </summary>
        public static void After(int frames, Action action)
        {
            if (instance == null)
            {
                GameObject runner = new GameObject("(sdk) GoogleMobileAds");
                instance = runner.AddComponent<AdRunner>();
                DontDestroyOnLoad(runner);
            }
            instance.StartCoroutine(Wait(frames, action));
        }

        private static IEnumerator Wait(int frames, Action action)
        {
            for (int i = 0; i < frames; i++)
            {
                yield return null;
            }
            action();
        }
    }
}
