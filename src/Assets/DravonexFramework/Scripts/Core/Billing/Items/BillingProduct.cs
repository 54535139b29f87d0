/*
 * BillingProduct pairs a product's definition with its store metadata; both are set once through
 * the constructor and only a subclass can change them.
 */
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Helpers;

namespace Assets.DravonexFramework.Scripts.Core.Billing.Items
{
	public class BillingProduct
	{
		public BillingProductDefinition Definition { get; protected set; }
		public BillingProductMetadata Metadata { get; protected set; }
		
		public BillingProduct(BillingProductDefinition definition, BillingProductMetadata metadata)
		{
			this.Definition = definition;
			this.Metadata = metadata;
		}

		public override string ToString()
		{
			// Calls ToString on both parts, so each of them must be non-null when this runs.
			return string.Format("[definition={0}, metadata={1}]", this.Definition.ToString(), this.Metadata.ToString());
		}
	}
}
