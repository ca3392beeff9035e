// Stands in for the app store's in-app billing: every product has one price, and a purchase answers unpaid (only a test sets paid).
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

namespace Store
{
    public static class Billing
    {
        /// <summary>Set by tests alone: the store answers paid.</summary>
        internal static bool paid;

        public static string GetPrice(string productId) { return "$0.99"; }

        /// <summary>The store's answer comes on the next frame.</summary>
        public static void Purchase(string productId, Action<bool> onResult)
        {
            Engine.Print("store: " + productId + (paid ? " paid" : " unpaid"));
            bool answer = paid;
            Engine.Post(() => onResult(answer));
        }

        internal static void Reset() { paid = false; }
    }
}
