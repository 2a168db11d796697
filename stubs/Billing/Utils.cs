// Stand-in for Prime31.Utils.logObject (the plugins' debug helper): logs an object, or each item of a list.
using System.Collections;
using System.Collections.Generic;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			if (obj is IEnumerable items && !(obj is string))
			{
				List<string> parts = new List<string>();
				foreach (object item in items)
					parts.Add(item is GooglePurchase p ? p.productId : item is GoogleSkuInfo s ? s.productId : item?.ToString());
				UnityEngine.Debug.Log("[" + string.Join(", ", parts) + "]");
				return;
			}
			UnityEngine.Debug.Log(obj);
		}
	}
}
