namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface used to provide properties for a deferred In App Purchase.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the android public key.
        /// </summary>
        /// <returns>The android public key.</returns>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Call to process a purchase after it has been verified using 
        /// <see cref="IDefaultInAppPurchaseProcessor.IsValidPurchase"/>.
        ///
        /// After the purchase has been processed, call <see cref="IInAppPurchaseResult.FinishPurchase"/>
        /// to acknowledge the purchase so that the billing system can complete the purchase process.
        /// </summary>
        /// <param name="result">The IInAppPurchaseResult to be processed.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determine if a product is in the inventory and hence the AppBilling library thinks this is a
        /// valid purchase.
        /// </summary>
        bool IsValidPurchase(string sku);
    }
}
