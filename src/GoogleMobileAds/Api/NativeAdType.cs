/*
 * Lists the native ad kinds; CustomTemplate is the only value and also the default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
