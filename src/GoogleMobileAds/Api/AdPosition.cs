using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum for <c>BannerView</c> and <c>InterstitialAd</c> position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// <c>BannerView</c> located at top, horizontally centered.
        /// <c>InterstitialAd</c> located at the center of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// <c>BannerView</c> located at the bottom, horizontally centered.
        /// <c>InterstitialAd</c> located at the center of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Not applicable to <c>InterstitialAd</c>.
        /// <c>BannerView</c> located at the top, aligned to the left.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Not applicable to <c>InterstitialAd</c>.
        /// <c>BannerView</c> located at the top, aligned to the right.
        /// </summary>
        TopRight,

        /// <summary>
        /// Not applicable to <c>InterstitialAd</c>.
        /// <c>BannerView</c> located at the bottom, aligned to the left.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Not applicable to <c>InterstitialAd</c>.
        /// <c>BannerView</c> located at the bottom, aligned to the right.
        /// </summary>
        BottomRight,
    }
}
