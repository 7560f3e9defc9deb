// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a full-screen ad that loads on a
// later frame when an ad is there to show, and once shown opens, then closes a few frames later.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        private const int ShownFrames = 5;
        private string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            AdRunner.After(1, () =>
            {
                loaded = AdRunner.AdAvailable();
                Debug.Log("Interstitial " + adUnitId + (loaded ? " loaded" : " failed to load: no ad to show"));
                Raise(loaded ? AdLoaded : AdFailedToLoad);
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// An interstitial is shown once: it is no longer loaded from here on.
        /// </summary>
        public void Show()
        {
            loaded = false;
            AdRunner.After(1, () => Raise(AdOpened));
            AdRunner.After(1 + ShownFrames, () =>
            {
                Raise(AdClosing);
                Raise(AdClosed);
            });
        }

        public void Destroy()
        {
            loaded = false;
        }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
