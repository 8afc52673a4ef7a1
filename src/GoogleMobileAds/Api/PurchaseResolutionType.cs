/*
 * Lists the outcomes passed to ICustomInAppPurchase.RecordResolution; the explicit numbers 0 to 3
 * fix each value's integer.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        // Indicates the purchase failed.
        Failure = 0,
        // Indicates the purchase succeeded.
        Success = 1,
        // Indicates that the user cancelled the purchase.
        Cancelled = 2,
        // Indicates the purchase could not be resolved.
        InvalidProduct = 3,
    }
}
