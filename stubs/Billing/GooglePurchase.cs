// Stand-in for Prime31's GooglePurchase and GoogleSkuInfo (billing plugin data): the product they are for.
namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}
}
