namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Different types of Native Ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Only custom template native ads are defined here.
        /// </summary>
        CustomTemplate,
    }
}
