namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     A result from an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        // Finish the in-app purchase.
        void FinishPurchase();

        // Product Id for the purchased item.
        string ProductId { get; }
    }

}
