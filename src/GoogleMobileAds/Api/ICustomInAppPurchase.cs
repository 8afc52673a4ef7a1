namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Api;

    // ICustomInAppPurchase gives clients access to a product name and callback.
    public interface ICustomInAppPurchase
    {
        // ProductId reports the product name of this IAP event.
        string ProductId { get; }

        // RecordResolution allows clients to inform the network as to the
        // outcome of this IAP event
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
