namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender for demographic targeting.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }

    /// <summary>
    /// Screen anchor for a banner, passed to CreateBannerView.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    /// <summary>
    /// Result type for validating an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is first, so it is the enum's default value.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct,
    }
}
