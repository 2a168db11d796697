namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to a custom in-app purchase object.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id of the in-app purchase.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Attempts to finish purchasing this in-app product.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
