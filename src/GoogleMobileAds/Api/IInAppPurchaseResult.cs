namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface used to provide properties for an In App Purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier associated with this result.
        /// </summary>
        /// <returns>The product identifier.</returns>
        string ProductId { get; }

        /// <summary>
        /// Call to acknowledge this result of an in app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
