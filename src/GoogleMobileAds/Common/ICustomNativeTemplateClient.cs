namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // ICustomNativeTemplateClient defines the client interface for
    // performing actions on a CustomNativeTemplateAd.
    public interface ICustomNativeTemplateClient
    {
        // GetTemplateId method.
        string GetTemplateId();

        // GetImageByteArray for specified key
        byte[] GetImageByteArray(string key);

        // GetAvailableAssetNames returns all available asset names.
        List<string> GetAvailableAssetNames();

        // GetText returns the text for the specified key.
        string GetText(string key);

        // PerformClick performs a click for the specified key.
        void PerformClick(string assetName);

        // RecordImpression records an impression.
        void RecordImpression();
    }
}
