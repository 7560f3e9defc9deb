// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): init, login with read permissions,
// feed share, app events and app links, answered in place. Login signs in a stand-in user; a share
// answers with a post id made from what was shared; the app link is the GAME_APP_LINK setting.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public enum TestOutcome
        {
            Success,
            Cancelled,
            Error
        }

        /// <summary>
        /// For tests: how the next logins end. Success unless a test sets Cancelled or Error.
        /// </summary>
        public static TestOutcome TestLoginOutcome { get; set; }

        /// <summary>
        /// For tests: how the next feed shares end. Success unless a test sets Cancelled or Error.
        /// </summary>
        public static TestOutcome TestShareOutcome { get; set; }

        private const string UserId = "100000000000001";

        public static string AppId
        {
            get { return "100000000000000"; }
        }

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            Debug.Log("FB initialised, app id " + AppId);
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<IResult> callback)
        {
            callback(Answer(TestLoginOutcome, "The login failed.", () =>
            {
                IsLoggedIn = true;
                string token = Guid.NewGuid().ToString("N");
                return "{\"user_id\":\"" + UserId + "\",\"access_token\":\"" + token
                    + "\",\"granted_permissions\":\"" + string.Join(",", permissions) + "\"}";
            }));
        }

        /// <summary>
        /// Signs the stand-in user out.
        /// </summary>
        public static void LogOut()
        {
            IsLoggedIn = false;
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription,
                                     Uri picture, string mediaSource, FacebookDelegate<IResult> callback)
        {
            callback(Answer(TestShareOutcome, "The share failed.", () =>
            {
                byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(link + "\n" + linkName));
                return "{\"postId\":\"" + UserId + "_" + Convert.ToHexString(hash, 0, 8).ToLowerInvariant() + "\"}";
            }));
        }

        /// <summary>
        /// A cancelled or failed answer as a test set it, else the success that the call makes.
        /// </summary>
        private static ResultBase Answer(TestOutcome outcome, string error, Func<string> success)
        {
            switch (outcome)
            {
                case TestOutcome.Cancelled:
                    return new ResultBase(null, true, "{\"cancelled\":true}");
                case TestOutcome.Error:
                    return new ResultBase(error, false, "{\"error\":\"" + error + "\"}");
                default:
                    return new ResultBase(null, false, success());
            }
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            StringBuilder line = new StringBuilder("FB app event: " + logEvent);
            if (valueToSum.HasValue)
            {
                line.Append(" value " + valueToSum.Value);
            }
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    line.Append(" " + parameter.Key + "=" + parameter.Value);
                }
            }
            Debug.Log(line.ToString());
        }

        /// <summary>
        /// The link the app was opened with: the GAME_APP_LINK setting, empty when none is set.
        /// </summary>
        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback(new AppLinkResult(Environment.GetEnvironmentVariable("GAME_APP_LINK"), null));
        }

        public static class Mobile
        {
            /// <summary>
            /// Asks the network for the link the app was installed through, which is the link
            /// GetAppLink answers; with no network it answers an error.
            /// </summary>
            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    callback(new AppLinkResult(null, "The deferred app link could not be fetched: no network."));
                }
                else
                {
                    GetAppLink(callback);
                }
            }
        }

        public static class Android
        {
            public static string KeyHash
            {
                get { return "StandInKeyHash"; }
            }
        }
    }
}
