namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Enum used by the AdPosition attribute of a BannerView to define the
    /// position of an ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Constant representing the top edge of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Constant representing the bottom edge of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Constant representing the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Constant representing the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Constant representing the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Constant representing the bottom right of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Constant representing the center of the screen.
        /// </summary>
        Center = 6
    }

    /// <summary>
    /// Enum used by the Gender attribute of TargetingMetadata to select the gender
    /// of the user. Note that a majority of ad traffic does not specify Gender, so
    /// most apps should not need to set this.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Constant typically used when a user's Gender has not been determined.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Constant used when a user is Male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Constant used when a user is Female.
        /// </summary>
        Female = 2
    }

    /// <summary>
    /// Native ad template type representing a template-based Native App Install ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad template type representing a template-based Native App Install ad.
        /// </summary>
        CustomTemplate = 0
    }

    /// <summary>
    /// Enum describing how deferred purchases should be resolved.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Purchase processing failed. Not yet resolved.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// Purchase processing succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// Purchase processing was cancelled. Not yet resolved.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// Purchase was invalid. Resolved.
        /// </summary>
        InvalidProduct = 3,
    }
}
