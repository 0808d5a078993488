namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // The client interface for a custom native template ad.
    internal interface ICustomNativeTemplateClient
    {
        // Gets the native ad format Id.
        string GetTemplateId();

        // Gets the image asset as a byte array.
        byte[] GetImageByteArray(string key);

        // Gets the list of available native template Ids.
        List<string> GetAvailableAssetNames();

        // Gets the text asset for the provided key.
        string GetText(string key);

        // Notifies the native template ad of a click event with the given clicked asset key.
        void PerformClick(string assetName);

        // Notified the native template ad of an impression.
        void RecordImpression();
    }
}
