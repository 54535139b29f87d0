/*
 * Billing configuration keyed by string: product definitions, default metadata, buy actions, and
 * predicates that decide whether a product is forbidden or already bought. The first two are
 * exposed as IDictionary interfaces; the rest are concrete Dictionary instances.
 */
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using System;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Billing
{
    public interface IBillingSettings
    {
        IDictionary<String, BillingProductDefinition> ProductDefinitions { get; }
        IDictionary<String, BillingProductMetadata> DefaultProductMetadatas { get; }
        Dictionary<string, Action<BillingProduct>> OnProductBuyActions { get; }
        Dictionary<string, Func<BillingProductDefinition, bool>> IsProductForbiddenCheckers{ get; }
        Dictionary<string, Func<BillingProductDefinition, bool>> IsProductBoughtCheckers{ get; }
    }
}
