namespace GoogleMobileAds.Api
{
    // The type of purchase resolution.
    public enum PurchaseResolutionType
    {
        // Complete the purchase as failed.
        Failure,

        // Complete the purchase as successful.
        Success,

        // Complete the purchase as cancelled.
        Cancelled,

        // Complete the purchase as invalid product.
        InvalidProduct,
    }

    // ICustomInAppPurchase defines the interface of a custom in-app purchase asset.
    public interface ICustomInAppPurchase
    {
        // The product Id of the in-app product for the in-app purchase.
        string ProductId { get; }

        // Records the purchase resolution determination for the in-app purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }

    // IInAppPurchaseResult defines the interface for the IDefaultInAppPurchaseProcessor to request
    // that the purchase be finished and a product be provisioned within the application.
    public interface IInAppPurchaseResult
    {
        // The product Id of the in-app product for the in-app purchase.
        string ProductId { get; }

        // Indicates to the mediation system that the developer has completed the finalization of the
        // in-app purchase.
        void FinishPurchase();
    }

    // ICustomInAppPurchaseProcessor defines the interface that the publisher must implement to
    // install a custom in-app purchase processor.
    public interface ICustomInAppPurchaseProcessor
    {
        // Called when an in-app purchase is initiated by the custom processor.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    // IDefaultInAppPurchaseProcessor defines the interface to default in-app purchase processing
    // through Adapters.
    public interface IDefaultInAppPurchaseProcessor
    {
        // Called when a purchase has been completed and the developer can complete the finalization.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Query is available to determine if the sku is an valid in-app purchase offered through
        // this application.
        bool IsValidPurchase(string sku);

        // The developer public key for the principle payment Adapter.
        string AndroidPublicKey { get; }
    }
}
