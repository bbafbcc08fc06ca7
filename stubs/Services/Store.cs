// Stand-in for the Soomla store (a billing service, not rebuilt): every purchase asked for stays
// unpaid. Only a test's own call of PayForTest reports a purchase.
using System;
using UnityEngine;

namespace Soomla.Store
{
    public class PurchasableVirtualItem
    {
        public string ItemId;
    }

    public static class StoreEvents
    {
        public static event Action<PurchasableVirtualItem, string> OnItemPurchased;
        internal static void RaisePurchased(string itemId) { OnItemPurchased?.Invoke(new PurchasableVirtualItem { ItemId = itemId }, ""); }
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId)
        {
            Debug.Log("Store: purchase of " + itemId + " not paid");
        }

        /// <summary>For tests only: reports the item as paid for.</summary>
        public static void PayForTest(string itemId) { StoreEvents.RaisePurchased(itemId); }
    }
}
