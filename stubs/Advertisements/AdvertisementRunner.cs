// Stand-in for the Unity Ads SDK: the object that delivers the SDK's callbacks on later frames.
using System;
using System.Collections;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    internal class AdvertisementRunner : MonoBehaviour
    {
        private static AdvertisementRunner instance;

        /// <summary>
        /// Runs the action the given number of frames from now (at least one) and returns the
        /// runner, which compares equal to null once an engine reset has destroyed it.
        /// </summary>
        public static AdvertisementRunner After(int frames, Action action)
        {
            if (instance == null)
            {
                GameObject runner = new GameObject("(sdk) Advertisements");
                instance = runner.AddComponent<AdvertisementRunner>();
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
