#if UNITY_IPHONE
namespace GoogleMobileAds.iOS
{
    using GoogleMobileAds.Api;
    using GoogleMobileAds.Common;

    public struct NativeAdTypes
    {
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}
#endif
