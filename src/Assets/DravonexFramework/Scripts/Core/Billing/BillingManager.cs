/*
 * BillingManager is a lazily created singleton that picks the billing provider from the first
 * platform plugin able to supply one, then loads, buys and restores products through it. Each
 * public request (LoadProducts, RestorePurchases, BuyProduct) runs its coroutine inside a
 * SyncScenario stored in one shared field. While that scenario is unfinished, Busy is true and any
 * other request is ignored. A completed purchase reaches the manager through the provider's
 * OnOwnProduct event, which checks the settings' bought checkers, runs the settings' buy action,
 * raises the manager's own event and sends an analytics purchase event.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Helpers;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Analytics;

namespace Assets.DravonexFramework.Scripts.Core.Billing
{
	/// <summary>
	/// The constraint makes T the concrete subclass, so Instance can build it with new T() and hand
	/// back the derived type.
	/// </summary>
	public abstract class BillingManager<T> where T : BillingManager<T>, new()
	{ //singleton
		#region singleton
		private static T instance;
		public static T Instance
		{
			get
			{
				if (null == BillingManager <T>.instance)
				{
					instance = new T();
					// Init runs only after the field is assigned, so any access to Instance made
					// during Init gets this same object instead of building a second one.
					instance.Init();
				}

				return instance;
			}
		}
		#endregion // singleton

		#region vars
		public IBillingProvider BillingProvider { get; protected set; }
		public IDictionary<string, BillingProduct> Products { get; protected set; }
		public bool Initialized { get { return null != BillingProvider && null != BillingProvider.Settings; } }
		/// <summary>
		/// Only one billing scenario is tracked at a time; a new request while this is true is
		/// dropped, not queued.
		/// </summary>
		public bool Busy { get { return (null != billingScenario && !billingScenario.IsComplete()); } }

		/// <summary>
		/// Replaced by each accepted request; the previous scenario is only referenced here, so
		/// Busy reflects just the latest one.
		/// </summary>
		private SyncScenario billingScenario;
		#endregion	// vars

		#region events
		public event Action<ICollection<BillingProduct>> OnLoadProducts;
		public event Action<BillingProduct> OnOwnProduct;
		#endregion  // events

		#region methods
		
		/// <summary>
		/// Without a provider, or with a provider whose Settings is null, Initialized stays false,
		/// no handler is attached and every public request returns at once.
		/// </summary>
		private void Init()
		{
			//parse settings
			PlatformConfiguration configuration = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration;
			// Plugins are scanned in configuration order; one that is not an IBillingPlugin, or
			// returns a null provider, is skipped, and the first non-null provider ends the
			// search.
			for(int i = 0; i < configuration.Plugins.Length; i++)
			{
				IBillingPlugin billingPlugin = configuration.Plugins[i] as IBillingPlugin;

				if(null == billingPlugin)
				{
					continue;
				}
				
				IBillingProvider provider = billingPlugin.CreateBillingProvider();
				if(null != provider)
				{
					BillingProvider = provider;
					global::DravonexFramework.DebugController.Log(string.Format("BillingManager.Init() - providerType = {0}", BillingProvider.GetType().Name));
					break;
				}
			}
			
			//configure provider
			if(null != BillingProvider && null != BillingProvider.Settings)
			{
				// The purchase handler is attached only here, on the successful path, so purchases
				// are heard only when the provider has settings.
				BillingProvider.OnOwnProduct += onOwnProduct;
				LoadProducts();
			}
			else
			{
				if(null == BillingProvider)
				{
					global::DravonexFramework.DebugController.LogWarning(string.Format("BillingManager.Init() - configuration '{0}' have not billing provider"
					 , configuration.GetType().Name));
				}

				if(null != BillingProvider)
				{
					global::DravonexFramework.DebugController.LogWarning(string.Format("BillingManager.Init() - configuration '{0}' billing provider has NULL settings"
					 , configuration.GetType().Name));
				}
			}
		}
		
		public void LoadProducts()
		{
			global::DravonexFramework.DebugController.Log(string.Format("BillingManager.LoadProducts() - invoke: initialized={0}, busy={1}, loadeed={2}"
			 , Initialized, Busy, ((null != this.Products) && (0 < this.Products.Count))));
			
			// A load is skipped once Products holds at least one entry; an empty dictionary left
			// by a load that returned null still allows another try.
			if(!Initialized
			 || Busy
			 || ((null != Products) && (Products.Count > 0)))
			{
				return;
			}
			
			// The lazy item creates the coroutine only when the scenario plays, not when the
			// request is made.
			billingScenario = new SyncScenario(new LazyCoroutineScenarioItem(()=>
			{
			   return this.loadProducts();
			}));
			billingScenario.Play();
		}

		public void RestorePurchases()
		{
			global::DravonexFramework.DebugController.Log(string.Format("BillingManager.RestorePurchases() - invoke: initialized={0}, busy={1}"
			 , Initialized, Busy));
			
			if(!Initialized || Busy)
			{
				return;
			}
			
			billingScenario = new SyncScenario(new LazyCoroutineScenarioItem(()=>
			{
			   return this.restorePurchases();
			}),
			 new TimeWaiterScenarioItem(10.0f));
			billingScenario.Play();
		}

		public void BuyProduct(BillingProductDefinition productDefinition)
		{
			global::DravonexFramework.DebugController.Log(string.Format("BillingManager.BuyProduct(productId = {0}) - invoke: initialized={1}, busy={2}"
			 , productDefinition.Id, Initialized, Busy));
			
			if(!Initialized || Busy)
			{
				return;
			}
			
			billingScenario = new SyncScenario(new LazyCoroutineScenarioItem(()=>
		   	{
				return this.buyProduct(productDefinition);
		   	}));
			billingScenario.Play();
		}
		
		/// <summary>
		/// Not initialized gives a new empty dictionary; loaded products give their metadata keyed
		/// by Definition.Id; otherwise the settings' default metadata is returned as is.
		/// </summary>
		public IDictionary<string, BillingProductMetadata> GetProductMetadatas()
		{
			if(!Initialized)
			{
				return new Dictionary<string, BillingProductMetadata>();
			}
			
			if(null != Products && !Products.IsEmpty())
			{
				Dictionary<string, BillingProductMetadata> metadatas = new Dictionary<string, BillingProductMetadata>();
				foreach(BillingProduct billingProduct in Products.Values)
				{
					metadatas.Add(billingProduct.Definition.Id, billingProduct.Metadata);
				}
				return metadatas;
			}

			return BillingProvider.Settings.DefaultProductMetadatas;
		}

		#endregion  // methods
		
		#region event handlers
		private void onOwnProduct(string productId)
		{
			IBillingSettings billingSettings = BillingProvider.Settings;
			// The incoming id is looked up as a Products key, which is the product's
			// Definition.Id; an unknown id only logs success = False and does nothing else.
			BillingProduct billingProduct = (Products.ContainsKey(productId)) ? Products[productId] : null;
			
			global::DravonexFramework.DebugController.Log(string.Format("BillingManager.OnOwnProduct(id={0}) - complite : success = {1}"
			 , productId, (null != billingProduct)));
			
			if(null != billingProduct)
			{
				// The bought check runs before the buy action, so once a checker reports the
				// product as owned, a repeated event skips the action, the OnOwnProduct event and
				// analytics.
				if(isBoughtProduct(billingProduct.Definition))
				{
					global::DravonexFramework.DebugController.Log("BillingManager.OnOwnProduct() - duplicate invoke");
					return;
				}
				 					
				// Order is settings action, then subscribers, then analytics; the price is
				// converted from decimal to float for the analytics call.
				if(billingSettings.OnProductBuyActions.ContainsKey(billingProduct.Definition.Id))
				{
					billingSettings.OnProductBuyActions[billingProduct.Definition.Id].Invoke(billingProduct);
				}

				if(null != OnOwnProduct)
				{
					OnOwnProduct(billingProduct);
				}

				//send purchase event
				Singleton<AnalyticsManager>.Instance.SendPurcaseEvent(billingProduct.Metadata.IsoCurrencyCode,
				(float) billingProduct.Metadata.LocalizedPrice, billingProduct.Metadata.LocalizedTitle, 
				billingProduct.Definition.Id, "shop");
			}
		}
		
		#endregion // event handlers

		#region routines
		
		private IEnumerator loadProducts()
		{
			global::DravonexFramework.DebugController.Log("BillingManager.loadProducts() - start");
			
			yield return Singleton<SyncCode>.Instance.WaitOperations(BillingProvider.LoadProducts((ICollection<BillingProduct> products) =>
			{
				
				// Products is replaced with a fresh dictionary before the null check, so a null
				// result leaves it empty and OnLoadProducts is not raised; a repeated
				// Definition.Id makes Add throw.
				Products = new Dictionary<string, BillingProduct>();
				if(null != products)
				{
					foreach(BillingProduct product in products)
					{
						Products.Add(product.Definition.Id, product);
						global::DravonexFramework.DebugController.Log(string.Format("BillingManager.loadProducts() - load product: '{0}'"
						 , product.Definition.StoreSpecificId));
					}
				
					if(null != OnLoadProducts)
					{
						OnLoadProducts(products);
					}
				}
			}));
		}

		private IEnumerator restorePurchases()
		{
			global::DravonexFramework.DebugController.Log("BillingManager.restorePurchases() - start");
			
			// With nothing loaded this run only loads products and does not restore; a later call
			// is needed to restore.
			if(null == Products || Products.IsEmpty())
			{
				// The load coroutine is started directly because the public LoadProducts would
				// refuse while this scenario makes Busy true.
				yield return Singleton<SyncCode>.Instance.StartCoroutine(loadProducts());
			}
			else if(BillingProvider.ManuallyRestorePurchasesSupport)
			{
				BillingProvider.RestorePurchases();
			}
			else
			{
				global::DravonexFramework.DebugController.Log("BillingManager.restorePurchases() - faild : not supported");
			}
		}
		
		private IEnumerator buyProduct(BillingProductDefinition productDefinition)
		{
			global::DravonexFramework.DebugController.Log("BillingManager.buyProduct(id="+productDefinition.Id+") - start");
			
			// Products are loaded first so the purchase below can find the product by Id.
			if(null == Products || Products.IsEmpty())
			{
				yield return Singleton<SyncCode>.Instance.StartCoroutine(loadProducts());
			}

			// A forbidden or already bought product stops the purchase before the provider is
			// called.
			if(isForbiddenProduct(productDefinition) || isBoughtProduct(productDefinition))
			{
				global::DravonexFramework.DebugController.LogWarning(string.Format("Warning! BillingManager.buyProduct(id={0}) - purchase locked : isForbiddenProduct = {1}, isBoughtProduct = {2}"
				 , productDefinition.Id, isForbiddenProduct(productDefinition), isBoughtProduct(productDefinition)));
				yield break;
			}

			// If the Id is still not among the loaded products, the purchase ends with no call and
			// no further log.
			if((null != Products) && (Products.ContainsKey(productDefinition.Id)))
			{
				BillingProvider.BuyProduct(Products[productDefinition.Id]);
			}
		}
		
		#endregion	// routines

		#region helpers

		/// <summary>
		/// A null definition counts as forbidden; a definition whose Id has no registered checker
		/// is allowed.
		/// </summary>
		private bool isForbiddenProduct(BillingProductDefinition productDefinition)
		{
			if(null == productDefinition)
			{
				return true;
			}
			
			if(!BillingProvider.Settings.IsProductForbiddenCheckers.ContainsKey(productDefinition.Id))
			{
				return false;
			}

			return BillingProvider.Settings.IsProductForbiddenCheckers[productDefinition.Id](productDefinition);
		}
		
		/// <summary>
		/// A null definition or an Id without a registered checker counts as not bought.
		/// </summary>
		private bool isBoughtProduct(BillingProductDefinition productDefinition)
		{
			if(null == productDefinition)
			{
				return false;
			}
			
			if(!BillingProvider.Settings.IsProductBoughtCheckers.ContainsKey(productDefinition.Id))
			{
				return false;
			}
			
			return BillingProvider.Settings.IsProductBoughtCheckers[productDefinition.Id](productDefinition);
		}
		
		#endregion helpers
	}
}
