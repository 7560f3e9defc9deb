// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a banner that loads on a later
// frame when the machine is online and the GAME_NO_ADS setting is not 1.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        /// <summary>
        /// Set by the game from the load events; the banner is on screen only while it is true.
        /// </summary>
        public bool loaded;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdFailedToLoad;

        private static BannerView current;
        private string adUnitId;
        private bool shown;

        /// <summary>
        /// True while the last banner made has been shown (and not hidden since) and is loaded.
        /// </summary>
        public static bool IsShowing
        {
            get { return current != null && current.shown && current.loaded; }
        }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            current = this;
        }

        public void LoadAd(AdRequest request)
        {
            AdRunner.After(1, () =>
            {
                if (AdRunner.AdAvailable())
                {
                    Debug.Log("Banner " + adUnitId + " loaded");
                    if (AdLoaded != null)
                    {
                        AdLoaded(this, EventArgs.Empty);
                    }
                }
                else
                {
                    Debug.Log("Banner " + adUnitId + " failed to load: no ad to show");
                    if (AdFailedToLoad != null)
                    {
                        AdFailedToLoad(this, EventArgs.Empty);
                    }
                }
            });
        }

        public void Show()
        {
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }
    }
}
