/*
 * Connects the game's ProductType enum to the store billing base class, turning each type into a
 * product id through CreepBillingSettings before using the base lookups that are keyed by id. The
 * constructor subscribes to the base events. On a purchase, the current player is saved and a
 * Purchase advice is then raised with the product type, which is Undefined if the product is null.
 * Lookups return null when an id is unknown.
 */
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.AOP;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.CommonImpl.Billing
{
	public class CreepBillingManager : BillingManager<CreepBillingManager>
	{
		#region Setup and destroy

		public CreepBillingManager()
		{
			OnLoadProducts += onLoadProducts;
			OnOwnProduct += onOwnProduct;
		}
		#endregion

		#region Implementation

		private void onLoadProducts(ICollection<BillingProduct> products)
		{
		}
		private void onOwnProduct(BillingProduct product)
		{
			// The player is saved before the aspects are advised of the purchase.
			Singleton<CreepPlayerManager>.Instance.SaveCurrentPlayer();
			ProductType _t = product != null ? CreepBillingSettings.GetProductType(product.Definition.Id) : ProductType.Undefined;
			AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.Purchase, _t);
		}

		/// <summary>
		/// Does nothing when the provider settings have no definition for this type.
		/// </summary>
		public void BuyProduct(ProductType productType)
		{
			BillingProductDefinition _definition = GetProductDefinition(productType);
			if (_definition != null)
			{
				BuyProduct(_definition);
			}
		}

		public BillingProduct GetProduct(ProductType productType)
		{
			String _productId = CreepBillingSettings.GetProductId(productType);
			// Returns null both when Products is null and when it lacks the id.
			return Products == null ? null : Products.ContainsKey(_productId) ? Products[_productId] : null;
		}

		public BillingProductDefinition GetProductDefinition(ProductType productType)
		{
			IDictionary<string, BillingProductDefinition> _allDefinitions = BillingProvider.Settings.ProductDefinitions;
			string _productId = CreepBillingSettings.GetProductId(productType);
			return _allDefinitions.ContainsKey(_productId) ? _allDefinitions[_productId] : null;
		}

		public BillingProductMetadata GetProductTypeMetadata(ProductType productType)
		{
			IDictionary<string, BillingProductMetadata> _allMetadatas = GetProductMetadatas();
			string _productId = CreepBillingSettings.GetProductId(productType);
			return _allMetadatas.ContainsKey(_productId) ? _allMetadatas[_productId] : null;
		}

		/// <summary>
		/// Ids that map to Undefined are skipped. If two ids map to the same type, Dictionary.Add
		/// throws.
		/// </summary>
		public Dictionary<ProductType, BillingProductMetadata> GetProductTypeMetadatas()
		{
			IDictionary<string, BillingProductMetadata> _allMetadatas = GetProductMetadatas();
			Dictionary<ProductType, BillingProductMetadata> _resultMetadatas = new Dictionary<ProductType, BillingProductMetadata>();
			foreach (string _productId in _allMetadatas.Keys)
			{
				ProductType _productType = CreepBillingSettings.GetProductType(_productId);
				if (_productType != ProductType.Undefined)
				{
					_resultMetadatas.Add(_productType, _allMetadatas[_productId]);
				}
			}
			return _resultMetadatas;
		}

		public string GetProductLocalizedPriceString(ProductType productType)
		{
			BillingProduct _product = GetProduct(productType);
			// Uses the loaded product's localized price. Without a loaded product it uses the
			// default metadata keyed by the enum name (not the product id), and failing that it
			// returns "0.0".
			return _product == null ? (BillingProvider.Settings.DefaultProductMetadatas.ContainsKey(productType.ToString()) ? BillingProvider.Settings.DefaultProductMetadatas[productType.ToString()].LocalizedPriceString : "0.0") : _product.Metadata.LocalizedPriceString;
		}

		#endregion
	}
}
