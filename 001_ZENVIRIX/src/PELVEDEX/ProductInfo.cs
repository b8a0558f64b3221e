using System.Collections.Generic;

namespace Pelvedex
{
	/// <summary>
	/// A product as the market sells it: the market's id, price and currency, with the game's
	/// product id. The statics map between the two ids through the product store table (rows of
	/// the Google market).
	/// </summary>
	public class ProductInfo
	{
		public int productId;
		public string marketProductId;
		public string price;
		public string priceCurrencyCode;

		static IEnumerable<l_ProductStore> MarketRows()
		{
			if (l_ProductStore.List == null)
				yield break;
			foreach (l_ProductStore row in l_ProductStore.List)
			{
				if (row.MarketType == (int)MarketType.Google)
					yield return row;
			}
		}

		/// <summary>
		/// The market ids of the products on sale.
		/// </summary>
		public static string[] GetMarketPids()
		{
			var pids = new List<string>();
			foreach (l_ProductStore row in MarketRows())
			{
				if (!row.StopSale && !string.IsNullOrEmpty(row.MarketPid))
					pids.Add(row.MarketPid);
			}
			return pids.ToArray();
		}

		/// <summary>
		/// The product sold under the market id, or null.
		/// </summary>
		public static l_Product FindWithMarketPid(string marketProductId)
		{
			foreach (l_ProductStore row in MarketRows())
			{
				if (row.MarketPid == marketProductId)
					return l_Product.List == null ? null : l_Product.List.Find(p => p.ProductId == row.ProductId);
			}
			return null;
		}

		/// <summary>
		/// The market id of the product, or null.
		/// </summary>
		public static string MarketPidWithPid(int productId)
		{
			foreach (l_ProductStore row in MarketRows())
			{
				if (row.ProductId == productId)
					return row.MarketPid;
			}
			return null;
		}
	}
}
