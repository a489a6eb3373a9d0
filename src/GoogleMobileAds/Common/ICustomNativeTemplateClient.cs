#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS

namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // This is how CustomNativeTemplateAd object is represented at the Common level.
    public interface ICustomNativeTemplateClient
    {
        // Returns the id of the ad loader that loaded this ad.
        string GetTemplateId();

        // Gets an image for the given key.
        byte[] GetImageByteArray(string key);

        // Gets a list of the available assets given the list of corresponding keys.
        List<string> GetAvailableAssetNames();

        // Gets the text asset for the given key.
        string GetText(string key);

        // Called when the user clicks customNativeAd
        void PerformClick(string assetName);

        // Called when native ad is shown to the user.
        void RecordImpression();
    }
}
#endif
