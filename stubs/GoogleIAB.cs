// Stand-in for Prime31's Google Play billing plug-in (a billing service, not rebuilt; no registry serves it): it logs
// each call and completes no purchase. A purchase would reach StoreManagerScript only as the PlayerPrefs key
// "ProductID", which nothing here sets.
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey) { Engine.Log("billing: init"); }

		public static void queryInventory(string[] skus) { Engine.Log("billing: queryInventory " + string.Join(", ", skus)); }

		public static void consumeProduct(string sku) { Engine.Log("billing: consumeProduct " + sku); }
	}
}
