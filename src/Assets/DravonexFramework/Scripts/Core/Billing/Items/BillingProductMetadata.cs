/*
 * BillingProductMetadata holds a product's localized title, description, currency code, numeric
 * price and display price string. The price string is either given directly or built from the
 * price and currency code through StringHelper.
 */
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Helpers;

namespace Assets.DravonexFramework.Scripts.Core.Billing.Items
{
	public class BillingProductMetadata
	{
		public string LocalizedTitle { get; private set; }
        public string LocalizedDescription { get; private set; }
        public string IsoCurrencyCode { get; private set; }
        public decimal LocalizedPrice { get; private set; }
        public string LocalizedPriceString { get; private set; }

        public BillingProductMetadata(string title, string description, string currencyCode, decimal localizedPrice, string priceString)
        {
            this.LocalizedTitle = title;
            this.LocalizedDescription = description;
            this.IsoCurrencyCode = currencyCode;
            this.LocalizedPrice = localizedPrice;
            this.LocalizedPriceString = priceString;
        }

        /// <summary>
        /// The display price is derived from the decimal's ToString, which follows the current
        /// culture, together with the currency code.
        /// </summary>
        public BillingProductMetadata(string title, string description, string currencyCode, decimal localizedPrice)
        {
            this.LocalizedTitle = title;
            this.LocalizedDescription = description;
            this.IsoCurrencyCode = currencyCode;
            this.LocalizedPrice = localizedPrice;
            this.LocalizedPriceString = StringHelper.GetPriceWithCurrency(localizedPrice.ToString(), currencyCode);
        }

		/// <summary>
		/// Leaves every string null and LocalizedPrice at zero.
		/// </summary>
		public BillingProductMetadata() {}
		
		/// <summary>
		/// LocalizedPriceString is left out of the text.
		/// </summary>
		public override string ToString()
        {
            return string.Format("[Title={0},Description={1},Currency={2},Price={3}]",
			 LocalizedTitle, LocalizedDescription, IsoCurrencyCode, LocalizedPrice);
        }
	}
}
