using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelvedex
{
	/// <summary>
	/// Billing through the Android market. This device has no market billing service: the product
	/// query and every purchase fail, so nothing is ever paid, and the market holds no pending
	/// purchase.
	/// </summary>
	public class StoreLogic_Android : MonoBehaviour, IStoreLogic
	{
		/// <summary>
		/// The market's "billing unavailable" response code.
		/// </summary>
		public const int BillingUnavailable = 3;
		const string Unavailable = "billing service unavailable";

		/// <summary>
		/// Set only by a test's own call: the products the market lists (null: the query fails as
		/// above) and the market's answer to a purchase (null: unpaid), which it then also consumes. A paid answer is only the
		/// market's receipt; the game server still verifies it.
		/// </summary>
		public static List<ProductInfo> StandInProducts;
		public static Func<string, string, PurchaseParam> StandInPaid;

		public event Action<List<ProductInfo>> OnRequestProductsInfoSucceed;
		public event Action<string> OnRequestProductsInfoFailed;
		public event Action<PurchaseParam, bool> OnPurchaseSucceed;
		public event Action<string, string, int> OnPurchaseFailed;
		public event Action<PurchaseParam> OnConsumeSucceed;
		public event Action<string> OnConsumeFailed;
		public event Func<string[]> OnGetMarketProductIds;
		public event Action<Dictionary<string, PurchaseParam>> OnPendingListCheck;

		/// <summary>
		/// Once connected, the market is asked for the products and the unconsumed purchases.
		/// </summary>
		void Start()
		{
			RequestProductsInfo();
			if (OnPendingListCheck != null)
				OnPendingListCheck(new Dictionary<string, PurchaseParam>());
		}

		public void RequestProductsInfo()
		{
			if (StandInProducts != null && OnRequestProductsInfoSucceed != null)
				OnRequestProductsInfoSucceed(new List<ProductInfo>(StandInProducts));
			else if (OnRequestProductsInfoFailed != null)
				OnRequestProductsInfoFailed(Unavailable);
		}

		/// <summary>
		/// Only the products the game sells on this market can be bought.
		/// </summary>
		public bool CanBuy(string marketProductId)
		{
			string[] ids = OnGetMarketProductIds != null ? OnGetMarketProductIds() : new string[0];
			return Array.IndexOf(ids, marketProductId) >= 0;
		}

		public void Purchase(string marketProductId, string payload, string extraData)
		{
			if (StandInPaid != null && OnPurchaseSucceed != null)
				OnPurchaseSucceed(StandInPaid(marketProductId, payload), false);
			else if (OnPurchaseFailed != null)
				OnPurchaseFailed(marketProductId, Unavailable, BillingUnavailable);
		}

		public void FinishTransaction(PurchaseParam param)
		{
			if (StandInPaid != null && OnConsumeSucceed != null)
				OnConsumeSucceed(param);
			else if (OnConsumeFailed != null)
				OnConsumeFailed(Unavailable);
		}
	}
}
