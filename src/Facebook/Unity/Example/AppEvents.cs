/*
 * Adds a menu button that logs a Facebook app event with a description parameter, sets the status
 * line and adds a log entry naming the app's analytics page.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;
    using UnityEngine;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";
                var eventParameter = new Dictionary<string, object>()
                {
                    { "fb_description", "Clicked 'Log AppEvent' button" },
                };
                FB.LogAppEvent("fb_mobile_achievement_unlocked", parameters: eventParameter);
                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
