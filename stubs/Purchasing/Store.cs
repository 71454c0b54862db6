// Stand-in for the app store's billing service: it knows the products registered with it and prices them from
// its own list, declines every purchase (unpaid) and restores nothing. Only a test's own call to AcceptPurchases
// makes it take payment.
using System;
using System.Collections.Generic;

namespace Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public class Store
    {
        static readonly Dictionary<string, string> prices = new Dictionary<string, string>
        {
            { "noads", "$1.99" },
            { "credits200", "$0.99" },
            { "credits800", "$2.99" }
        };
        static bool acceptPurchases;
        static readonly HashSet<string> owned = new HashSet<string>();

        readonly Dictionary<string, ProductType> products = new Dictionary<string, ProductType>();

        /// <summary>
        /// For tests only: from now on purchases are paid, and non-consumables stay owned for restores.
        /// </summary>
        public static void AcceptPurchases(bool accept)
        {
            acceptPurchases = accept;
            owned.Clear();
        }

        public void AddProduct(string productId, ProductType type)
        {
            products.Add(productId, type);
        }

        public string GetPrice(string productId)
        {
            return products.ContainsKey(productId) ? prices[productId] : null;
        }

        public void Purchase(string productId, Action<string> onPaid)
        {
            if (!acceptPurchases)
            {
                Console.WriteLine("[store] " + productId + ": declined, unpaid");
                return;
            }
            Console.WriteLine("[store] " + productId + ": paid");
            if (products[productId] == ProductType.NonConsumable)
            {
                owned.Add(productId);
            }
            onPaid(productId);
        }

        public void RestorePurchases(Action<string> onRestored)
        {
            Console.WriteLine("[store] restore: " + (owned.Count == 0 ? "nothing to restore" : string.Join(", ", owned)));
            foreach (string productId in owned)
            {
                onRestored(productId);
            }
        }
    }
}
