namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     An in-app purchase object recevied in-app purchase events.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        // This method is called when an in-app purchase event has finished.
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        // This method is called when an in-app Purchase is about to be initiated.
        bool IsValidPurchase(string sku);
        /// <summary>
        /// Only a getter is required, and nothing in this interface sets the key.
        /// </summary>
        string AndroidPublicKey { get; }
    }

}
