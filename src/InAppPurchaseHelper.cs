using UnityEngine;
using System;
using System.Collections;
using Store;

/// <summary>
/// Wraps buying the game upgrade from the store and reports every outcome through
/// InAppPurchaseResult; the store is connected once, at start.
/// </summary>
public class InAppPurchaseHelper : Singleton<InAppPurchaseHelper>
{
    public event EventHandler<InGameMessageEventArgs> InAppPurchaseResult;

    private string UpgradeProductID = "game_upgrade";

    protected InAppPurchaseHelper()
    { }

    public void Initalise()
    {
        AppStore.Connect();
    }

    /// <summary>
    /// With no network it reports NoInternetConnection and stops; otherwise Loading, then the
    /// store's answer on a later frame.
    /// </summary>
    public void UpgradeGame()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.NoInternetConnection));
        }
        else
        {
            OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.Loading));
            StartCoroutine(BuyUpgrade());
        }
    }

    /// <summary>
    /// Maps the store's answer to exactly one purchase message. The upgrade itself is recorded by
    /// whoever handles the message, not here.
    /// </summary>
    private IEnumerator BuyUpgrade()
    {
        yield return null;

        if (!AppStore.IsConnected)
        {
            OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseFailed));
            Debug.Log("Store not connected");
            yield break;
        }

        PurchaseState state = AppStore.Purchase(UpgradeProductID);
        switch (state)
        {
            case PurchaseState.Purchased:
                OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseSuccessfully));
                break;
            case PurchaseState.AlreadyOwned:
                OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.AlreadyPurchased));
                break;
            case PurchaseState.Cancelled:
                OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseCanceled));
                break;
            default:
                OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseFailed));
                break;
        }
        Debug.Log("Upgrade purchase: " + state);
    }

    protected void OnInAppPurchaseResult(InGameMessageEventArgs args)
    {
        if (InAppPurchaseResult != null)
        {
            InAppPurchaseResult(this, args);
        }
    }
}
