namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Access to one loaded custom native template ad. Its assets are fetched by the key names
    /// GetAvailableAssetNames lists.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets template ID of the custom native template ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets returns a byte array of the raw asset.
        /// </summary>
        /// <param name="key">Internal key for the asset.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets returns a list of the available asset names.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the raw asset string associated with a given asset name.
        /// </summary>
        /// <param name="key">Internal key for the asset.</param>
        string GetText(string key);

        /// <summary>
        /// Reports a click on the named asset to the ads SDK.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Reports that this ad was displayed.
        /// </summary>
        void RecordImpression();
    }
}
