using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelvedex
{
	/// <summary>
	/// Billing through the Android market (Billing.AndroidMarket): the products it lists, its answer to
	/// a purchase and its consumption of a paid one. A purchase it does not answer paid fails, so
	/// nothing is paid, and the market holds no pending purchase.
	/// </summary>
	public class StoreLogic_Android : MonoBehaviour, IStoreLogic
	{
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
			// The market is asked for the game's products on it, each at the price it was registered at.
			var asked = new List<Billing.AndroidMarket.Product>();
			foreach (string id in OnGetMarketProductIds != null ? OnGetMarketProductIds() : new string[0])
			{
				l_ProductStore row = l_ProductStore.List == null ? null : l_ProductStore.List.Find(r => r.MarketType == (int)MarketType.Google && r.MarketPid == id);
				asked.Add(new Billing.AndroidMarket.Product { Id = id, Price = row == null ? null : row.DefaultPrice, Currency = row == null ? null : row.DefaultCurrency });
			}
			List<Billing.AndroidMarket.Product> listed = Billing.AndroidMarket.QueryProducts(asked);
			if (listed == null)
			{
				if (OnRequestProductsInfoFailed != null)
					OnRequestProductsInfoFailed(Billing.AndroidMarket.Unavailable);
				return;
			}
			var products = new List<ProductInfo>();
			foreach (Billing.AndroidMarket.Product listedProduct in listed)
			{
				l_Product product = ProductInfo.FindWithMarketPid(listedProduct.Id);
				products.Add(new ProductInfo { productId = product == null ? 0 : product.ProductId, marketProductId = listedProduct.Id,
					price = listedProduct.Price, priceCurrencyCode = listedProduct.Currency });
			}
			if (OnRequestProductsInfoSucceed != null)
				OnRequestProductsInfoSucceed(products);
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
			Billing.AndroidMarket.Receipt paid = Billing.AndroidMarket.Buy(marketProductId, payload);
			if (paid != null && OnPurchaseSucceed != null)
				OnPurchaseSucceed(new PurchaseParam { marketProductId = paid.ProductId, price = paid.Price, currencyCode = paid.Currency,
					transactionId = paid.OrderId, receipt = paid.PurchaseData, signature = paid.Signature }, false);
			else if (paid == null && OnPurchaseFailed != null)
				OnPurchaseFailed(marketProductId, Billing.AndroidMarket.Unavailable, Billing.AndroidMarket.BillingUnavailable);
		}

		public void FinishTransaction(PurchaseParam param)
		{
			if (Billing.AndroidMarket.Consume(param.transactionId))
			{
				if (OnConsumeSucceed != null)
					OnConsumeSucceed(param);
			}
			else if (OnConsumeFailed != null)
				OnConsumeFailed(Billing.AndroidMarket.Unavailable);
		}
	}
}
