namespace GoogleMobileAds.Api
{
    // Describes the native ad types.
    public enum NativeAdType
    {
        // Custom Template Ad: A unified native ad format with a standard set of assets filled in by
        // an ad network. During development, test ads for this format can be requested by using the
        // test ad unit ID '/6392700/2/native'.
        CustomTemplate,
    }
}
