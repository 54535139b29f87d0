/*
 * FakeBillingPlugin is a billing plugin that holds one IBillingSettings and gives it to a new
 * FakeBillingProvider on each CreateBillingProvider call.
 */
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.DravonexFramework.Scripts.Core.Billing
{
	public class FakeBillingPlugin : IBillingPlugin
	{
		#region IPlugin
		/// <summary>
		/// Fixed plugin identifier, the same for every instance.
		/// </summary>
		public string Identifier { get { return "FAKE_BILLING"; } }
		#endregion IPlugin

		#region IBillingPlugin
		public IBillingProvider CreateBillingProvider()
		{
			// Each call builds a separate provider, so event subscriptions are not shared between
			// the providers it returns.
			return new FakeBillingProvider(billingSettings);
		}
		#endregion // IBillingPlugin

		#region routines
		public FakeBillingPlugin(IBillingSettings billingSettings)
		{
			this.billingSettings = billingSettings;
		}
		
		#endregion routines

		#region vars
		readonly IBillingSettings billingSettings;
		#endregion vars
	}
}
