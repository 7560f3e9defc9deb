/*
 * Runs a link share for the game and reports the outcome to listeners as an InGameMessage through
 * the FacebookHelperResult event. FBShareLink is the single entry point: it checks connectivity,
 * SDK initialisation and login in that order, and the init-complete callback and a successful
 * login both call FBShareLink again so the checks rerun from the top. Once all three pass, a
 * coroutine waits briefly and posts the feed share, whose callback maps the SDK result to success,
 * cancel or error. Login and share results are sorted by the same rule order: null result, error
 * text, cancellation, non-empty raw result, and otherwise an empty-response error.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;

public class FacebookHelper : Singleton<FacebookHelper>
{
    /// <summary>
    /// Raised with this helper as sender for every outcome message; listeners subscribe here to
    /// show the result.
    /// </summary>
    public event EventHandler<InGameMessageEventArgs> FacebookHelperResult;
    protected FacebookHelper()
    { }

    public void Initalise()
    {
    }

    public void FBShareLinkTest()
    {
        // nRes is fixed at 1, so only the FBPostSuccess branch runs and listeners can be exercised
        // without calling the SDK.
        int nRes = 1;
        switch (nRes)
        {
            case 0:
                OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
                break;
            case 1:
                OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostSuccess));
                break;
        }
    }


    public void FBShareLink()
    {
        // With no network only NoInternetConnection is raised; no SDK call is made and nothing
        // retries by itself.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.NoInternetConnection));
        }
        else
        {
            if (FB.IsInitialized)
            {
                if (FB.IsLoggedIn)
                {
                    // The share runs as a coroutine so it can wait before posting.
                    StartCoroutine(FBShare());
                }
                else
                {
                    CallFBLogin();
                }
            }
            else
            {
                Debug.Log("FenbeRen:- FB.Init Calling");
                // The share is not posted from this call; OnInitComplete calls FBShareLink again
                // once the SDK is ready, which then goes on to login or share.
                FB.Init(this.OnInitComplete, this.OnHideUnity);
            }
        }
    }

    /// <summary>
    /// Requests read permissions; OnHandleLoginResult receives the outcome and, on success,
    /// restarts the share flow.
    /// </summary>
    private void CallFBLogin()
    {
        Debug.Log("FenbeRen:- FB.Login Calling");
        // Logs the Android key hash reported by the SDK along with the login attempt.
        Debug.Log("Key Hash Used For Android  " + FB.Android.KeyHash);

        List<string> perms = new List<string>();
        perms.Add("public_profile");
        perms.Add("email");
        perms.Add("user_friends");
        FB.LogInWithReadPermissions(perms, this.OnHandleLoginResult);
    }

    private void OnInitComplete()
    {
        Debug.Log("FenbeRen:- OnInitComplete");
        // Re-entering FBShareLink rechecks connectivity and login now that FB.IsInitialized should
        // hold.
        FBShareLink();
    }

    /// <summary>
    /// Passed to FB.Init as the visibility callback; it only logs the flag and changes no game
    /// state.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("FenbeRen:- Is game showing? " + isGameShown);
    }



    private System.Collections.IEnumerator FBShare()
    {
        // Posts the share after a 0.2 second delay rather than in the frame it was requested.
        yield return new WaitForSeconds(0.2f);
        PostShareFeed();
        Debug.Log("FenbeRen:- FBShareLinkCalling...");
    }
    void PostShareFeed()
    {
        // The empty first argument leaves the share target unset, and the trailing empty string
        // leaves the media source unset; the remaining arguments give the link, its name, caption,
        // description and picture, and OnHandleShareLinkResult gets the result.
        FB.FeedShare(string.Empty,
                          new Uri("http://www.puzzleworks.example/Games/CandyJell/Store.html"),
                    "Candy  Jell",
                    "IOS & Android Puzzle Game",
                    "PuzzleWorks",
                    new Uri("http://www.puzzleworks.example/Games/CandyJell/FaceBookPromotion.jpg"),
                          string.Empty, this.OnHandleShareLinkResult);
    }

    
    private void OnHandleLoginResult(IResult result)
    {
        // A null result counts as a login error and stops here, so no later check reads the
        // result.
        if (result == null)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginError));
            Debug.Log("FenbeRen:- OnHandleLoginResult  Error Result Null");
            return;
        }
        if (!string.IsNullOrEmpty(result.Error))
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginError));
            Debug.Log("FenbeRen:- OnHandleLoginResult  Error " + result.Error);
        }
        else if (result.Cancelled)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginCanceled));
            Debug.Log("FenbeRen:- OnHandleLoginResult  Error Result Canceled");
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("FenbeRen:- OnHandleLoginResult Success " + result.RawResult);
            // A successful login raises no message itself; the message listeners get comes from
            // the share that this call goes on to post.
            FBShareLink();
        }
        else
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginError));
            Debug.Log("FenbeRen:- OnHandleLoginResult Empty Responds ");
        }
    }

    /// <summary>
    /// A share is reported as successful only when there is no error, it was not cancelled and
    /// RawResult has text; an empty raw result is reported as FBPostError.
    /// </summary>
    private void OnHandleShareLinkResult(IResult result)
    {
        if (result == null)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
            Debug.Log("FenbeRen:- OnHandleShareLinkResult  Error Result Null");
            return;
        }
        if (!string.IsNullOrEmpty(result.Error))
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
            Debug.Log("FenbeRen:- OnHandleShareLinkResult  Error " + result.Error);
        }
        else if (result.Cancelled)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostCanceled));
            Debug.Log("FenbeRen:- OnHandleShareLinkResult  Error Result Canceled");
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostSuccess));
            Debug.Log("FenbeRen:- OnHandleShareLinkResult Success " + result.RawResult);
        }
        else
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
            Debug.Log("FenbeRen:- OnHandleShareLinkResult Empty Responds ");
        }
    }

    /// <summary>
    /// The null check skips raising when nothing has subscribed, so outcomes with no listener are
    /// dropped.
    /// </summary>
    protected void OnFacebookHelperResult(InGameMessageEventArgs args)
    {
        if (FacebookHelperResult != null)
        {
            FacebookHelperResult(this, args);
        }
    }
}
