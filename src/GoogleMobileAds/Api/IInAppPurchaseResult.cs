namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to a in-app product purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the in-app product id.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes handling a purchase.
        /// </summary>
        void FinishPurchase();
    }
}
