// Stands in for the Android market's billing service, which the game's StoreLogic_Android talks to: it
// lists the products the game asks for (at the price each was registered at) and answers every purchase
// unpaid, since nothing can be paid here. Only a test's own call sets a paid answer (Paid); a paid answer
// is only the market's receipt, which the game's server still verifies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Billing
{
    public static class AndroidMarket
    {
        /// <summary>The market's "billing unavailable" response code.</summary>
        public const int BillingUnavailable = 3;
        public const string Unavailable = "billing service unavailable";

        /// <summary>A product as the market lists it.</summary>
        public sealed class Product
        {
            public string Id, Price, Currency;
        }

        /// <summary>The market's receipt of a paid purchase.</summary>
        public sealed class Receipt
        {
            public string ProductId, Price, Currency, OrderId, PurchaseData, Signature;
        }

        public static Func<string, string, Receipt> Paid;

        /// <summary>The market's listing of the products asked for (their ids, with the price each was registered at).</summary>
        public static List<Product> QueryProducts(IEnumerable<Product> asked)
        {
            return (asked ?? Enumerable.Empty<Product>()).Where(p => !string.IsNullOrEmpty(p.Id))
                .Select(p => new Product { Id = p.Id, Price = p.Price, Currency = p.Currency }).ToList();
        }

        /// <summary>The market's receipt for the product bought with this payload, or null: unpaid.</summary>
        public static Receipt Buy(string productId, string payload)
        {
            return Paid == null ? null : Paid(productId, payload);
        }

        /// <summary>Whether the market consumed the purchase of this order.</summary>
        public static bool Consume(string orderId)
        {
            return Paid != null && !string.IsNullOrEmpty(orderId);
        }
    }
}
