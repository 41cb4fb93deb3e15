namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface used to provide properties for a deferred In App Purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the productID of this in app purchase.
        /// </summary>
        /// <returns>The product identifier.</returns>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution for this Deferred In App Purchase.
        /// </summary>
        /// <param name="resolution">The resolution to record.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
