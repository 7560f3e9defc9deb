// Part of the stand-ins for the two ad SDKs (Google Mobile Ads and Unity Ads): the object that
// delivers their events on later frames, and whether an ad is there to load.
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
        /// Runs the action the given number of frames from now (at least one) and returns the
        /// runner, which compares equal to null once an engine reset has destroyed it.
        /// </summary>
        public static AdRunner After(int frames, Action action)
        {
            if (instance == null)
            {
                GameObject runner = new GameObject("(sdk) Ads");
                instance = runner.AddComponent<AdRunner>();
                DontDestroyOnLoad(runner);
            }
            instance.StartCoroutine(Wait(frames, action));
            return instance;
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
