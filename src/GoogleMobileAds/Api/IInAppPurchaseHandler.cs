/*
 * A purchase result names its product and can be finished, and a handler checks SKUs and receives
 * results.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult {
        void FinishPurchase();
        string ProductId { get; }
    }

    public interface IInAppPurchaseHandler
    {
        string AndroidPublicKey { get; }

        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);
    }
}
