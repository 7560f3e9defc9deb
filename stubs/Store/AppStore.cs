// Stand-in for the phone's app store in-app billing service: it connects when the machine is
// online and answers purchases unpaid (they fail) unless a test's own call says otherwise.
using System.Collections.Generic;
using UnityEngine;

namespace Store
{
    public enum PurchaseState
    {
        Failed,
        Cancelled,
        Purchased,
        AlreadyOwned
    }

    public static class AppStore
    {
        private static PurchaseState testAnswer = PurchaseState.Failed;
        private static List<string> owned = new List<string>();

        /// <summary>
        /// For tests only: how the store answers a purchase of a product not owned yet (Failed
        /// unless a test sets Purchased or Cancelled). Setting it also forgets every product bought
        /// before.
        /// </summary>
        public static PurchaseState TestAnswer
        {
            set
            {
                testAnswer = value;
                owned.Clear();
            }
        }

        public static bool IsConnected { get; private set; }

        public static void Connect()
        {
            IsConnected = Application.internetReachability != NetworkReachability.NotReachable;
            Debug.Log("Store connected: " + IsConnected);
        }

        public static PurchaseState Purchase(string productId)
        {
            PurchaseState answer = owned.Contains(productId) ? PurchaseState.AlreadyOwned : testAnswer;
            if (answer == PurchaseState.Purchased)
            {
                owned.Add(productId);
            }
            Debug.Log("Store purchase of " + productId + ": " + answer);
            return answer;
        }
    }
}
