/*
 * Single-member enum, so CustomTemplate, value 0, is also its default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType{
        CustomTemplate
    }
}
