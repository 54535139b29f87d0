/*
 * BillingProductDefinition describes a purchasable product by framework Id, store-specific Id and
 * consumption type, with equality and hashing based on Id alone.
 */
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Billing.Items
{
	public class BillingProductDefinition
	{
		public string Id { get; private set; }
        public string StoreSpecificId { get; private set; }
        public ConsumptionType ConsumptionType { get; private set; }

		private BillingProductDefinition() {}
		
		public BillingProductDefinition(string id, string storeSpecificId,
		 ConsumptionType consumptionType)
		{
			this.Id = id;
			this.StoreSpecificId = storeSpecificId;
			this.ConsumptionType = consumptionType;
		}
		
		/// <summary>
		/// Uses the same id as both the framework Id and the store-specific Id.
		/// </summary>
		public BillingProductDefinition(string id, ConsumptionType consumptionType)
		 : this(id, id, consumptionType)
		{
		}

		/// <summary>
		/// Only Id is compared, so two definitions that differ only in StoreSpecificId or
		/// ConsumptionType are equal.
		/// </summary>
		public override bool Equals(object obj)
        {
			if(null == obj)
			{
				return false;
			}
			
			BillingProductDefinition definition = (obj as BillingProductDefinition);
			
			if(null == definition)
			{
				return false;
			}

            return Id == definition.Id;
        }

        /// <summary>
        /// Hashes Id to match Equals, which keeps equal definitions in the same dictionary or set
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        
        public override string ToString()
        {
            return string.Format("[Id={0},StoreSpecificId={1},ConsumptionType={2}]", Id, StoreSpecificId, ConsumptionType);
        }
	}
}
