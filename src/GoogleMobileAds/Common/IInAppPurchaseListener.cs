/*
 * Internal contract for raising a purchase-finished event and asking whether a SKU is valid.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
