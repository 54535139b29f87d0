/*
 * FakeBillingProvider is an in-process billing provider built from settings. It turns every
 * configured product definition into a product, loads them synchronously, and on purchase
 * immediately raises OnOwnProduct with the product's Id. Restoring is reported as supported but
 * does nothing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.DravonexFramework.Scripts.Core.Billing
{
	public class FakeBillingProvider : IBillingProvider
	{
		public IBillingSettings Settings { get{ return settings; } }
		public bool ManuallyRestorePurchasesSupport { get { return true; } }
		public event Action<string> OnOwnProduct;
		
		/// <summary>
		/// The callback runs before this method returns and the method returns null, so callers get
		/// the products with no pending operation; a definition with no default metadata gets a
		/// null Metadata.
		/// </summary>
		public ISyncOperation LoadProducts(Action<ICollection<BillingProduct>> callback)
		{
			List<BillingProduct> products = new List<BillingProduct>();
			foreach(KeyValuePair<string, BillingProductDefinition> pair in this.productDefinitions)
			{
				products.Add(new BillingProduct(pair.Value, Settings.DefaultProductMetadatas.ContainsKey(pair.Value.Id) ? Settings.DefaultProductMetadatas[pair.Value.Id] : null));
			}
			
			callback(products);
			return null;
		}
		
		public void RestorePurchases()
		{
		}
		
		/// <summary>
		/// Every purchase succeeds at once; the event carries Definition.Id, the key BillingManager
		/// uses for Products.
		/// </summary>
		public void BuyProduct(BillingProduct product)
		{
			if(null != OnOwnProduct)
			{
				OnOwnProduct(product.Definition.Id);
			}
		}

		public FakeBillingProvider(IBillingSettings settings)
		{
			this.settings = settings;
			this.productDefinitions = new Dictionary<string, BillingProductDefinition>();
			// Definitions are keyed by StoreSpecificId here, so two definitions sharing one make
			// Add throw an ArgumentException in the constructor.
			foreach(BillingProductDefinition productDefinition in settings.ProductDefinitions.Values)
			{
				this.productDefinitions.Add(productDefinition.StoreSpecificId, productDefinition);
			}
		}
		
		IBillingSettings settings;
		Dictionary<string, BillingProductDefinition> productDefinitions;
	}
}
