using Soomla.Store;

/// <summary>
/// Buys a store product through billing and tells the store screen how it went.
/// </summary>
public static class PELDERIXInAppPurchases
{
    public static void PurchaseItem(string sku, StoreHandler handler)
    {
        if (SoomlaStore.BuyMarketItem(sku))
        {
            handler.PurchaseSuccessful(sku);
        }
        else
        {
            handler.PurchaseFailed(sku);
        }
    }
}
