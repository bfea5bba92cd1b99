// Stand-in for app-store billing: no store is reached and nothing is charged. Every purchase is
// answered unpaid; only a test's own call can set the answer to paid.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

namespace Soomla.Store
{
    public static class SoomlaStore
    {
        internal static bool paid;

        public static bool BuyMarketItem(string productId)
        {
            Debug.Log("Billing: " + productId + (paid ? " paid" : " unpaid"));
            return paid;
        }
    }
}
