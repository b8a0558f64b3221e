using System;
using System.Collections.Generic;

namespace Pelvedex
{
	/// <summary>
	/// A market's billing as StoreManager drives it: product query, purchase and consumption, with
	/// the results as events.
	/// </summary>
	public interface IStoreLogic
	{
		event Action<List<ProductInfo>> OnRequestProductsInfoSucceed;
		event Action<string> OnRequestProductsInfoFailed;
		/// <summary>
		/// A paid purchase (the second argument: found again while restoring).
		/// </summary>
		event Action<PurchaseParam, bool> OnPurchaseSucceed;
		/// <summary>
		/// Market product id, error message, market error code.
		/// </summary>
		event Action<string, string, int> OnPurchaseFailed;
		event Action<PurchaseParam> OnConsumeSucceed;
		event Action<string> OnConsumeFailed;
		/// <summary>
		/// Asks the game which market products to query.
		/// </summary>
		event Func<string[]> OnGetMarketProductIds;
		/// <summary>
		/// The purchases the market still holds unconsumed, by market product id.
		/// </summary>
		event Action<Dictionary<string, PurchaseParam>> OnPendingListCheck;

		void RequestProductsInfo();
		bool CanBuy(string marketProductId);
		void Purchase(string marketProductId, string payload, string extraData);
		void FinishTransaction(PurchaseParam param);
	}
}
