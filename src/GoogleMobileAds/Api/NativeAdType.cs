#if UNITY_ANDROID || UNITY_IOS
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerates the supported native formats.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Developer defined native format.
        /// </summary>
        CustomTemplate
    };
}
#endif
