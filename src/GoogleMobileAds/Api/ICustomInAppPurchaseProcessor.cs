namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface used to notify a developer of Deferred In App Purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an app is presented with a defferred purchase.
        /// </summary>
        /// <param name="purchase">The purchase to be processed.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
