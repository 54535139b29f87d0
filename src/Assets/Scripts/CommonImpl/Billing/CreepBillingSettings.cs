/*
 * Builds the in-game store catalogue: one ad-removal product, a normal and a sale variant of each
 * skin pack, and one product per skin, each registered with default price metadata, a purchase
 * action, a forbidden check and a bought check. Purchase actions unlock content through SkinHelper
 * and record the product on the current player held by CreepPlayerManager, and bought checks read
 * that record back. A product id is the name of its ProductType, and two static maps shared by
 * every instance translate between ids and types. Subclasses finish the setup by calling
 * addProductDefinition for each product they attach a store-specific id to.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.CommonImpl.Ads;

namespace Assets.Scripts.CommonImpl.Billing
{
    /// <summary>
    /// The constructor fills every dictionary except ProductDefinitions, which stays empty until a
    /// subclass calls addProductDefinition.
    /// </summary>
    public abstract class CreepBillingSettings : IBillingSettings
    {
        /// <summary>
        /// Static, so every instance shares them; entries are added only the first time an id or
        /// type is seen, and they stay empty until the first instance is constructed.
        /// </summary>
        private static Dictionary<string, ProductType> productTypes = new Dictionary<string, ProductType>();
        private static Dictionary<ProductType, string> productTypeIds = new Dictionary<ProductType, string>();

        public CreepBillingSettings()
        {

            // All five dictionaries are keyed by the product id string that addProduct derives
            // from the ProductType.
            this.ProductDefinitions = new Dictionary<string, BillingProductDefinition>();
            this.DefaultProductMetadatas = new Dictionary<string, BillingProductMetadata>();
            this.OnProductBuyActions = new Dictionary<string, Action<BillingProduct>>();
            this.IsProductForbiddenCheckers = new Dictionary<string, Func<BillingProductDefinition, bool>>();
            this.IsProductBoughtCheckers = new Dictionary<string, Func<BillingProductDefinition, bool>>();



            // Copied into a local so the three lambdas below capture one fixed value.
            var noAdsProduct = ProductType.NoAds;
            this.addProduct(
                noAdsProduct,
                new BillingProductMetadata("NoAds", "Remove ads", "USD", 1),
                (product) => {
                    // Sets the player's AdsRemoved flag, records the purchase so the bought check
                    // below can see it, then turns ads off in the ads manager.
                    Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AdsRemoved = true;
                    Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AddBuyedProduct(noAdsProduct);

                    Singleton<CreepAdsManager>.Instance.AdsEnable = false;
                },
                (product) => {
                    return false;
                },
                (product) => {
                    // Reads the recorded purchase list, not the AdsRemoved flag set by the buy
                    // action.
                    return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.IsBuyedProduct(noAdsProduct);
                }
            );


            // regular packs
            this.addPackProduct(SkinPackType.Forest, false);
            this.addPackProduct(SkinPackType.Famous, false);
            this.addPackProduct(SkinPackType.Jungles, false);
            this.addPackProduct(SkinPackType.Monsters, false);
            this.addPackProduct(SkinPackType.Indie, false);
            this.addPackProduct(SkinPackType.Turtles, false);
            this.addPackProduct(SkinPackType.Invaders, false);
            this.addPackProduct(SkinPackType.Adventure, false);
            this.addPackProduct(SkinPackType.Space, false);
            this.addPackProduct(SkinPackType.Console, false);
            this.addPackProduct(SkinPackType.Plumber, false);
            // sale packs
            this.addPackProduct(SkinPackType.Forest, true);
            this.addPackProduct(SkinPackType.Famous, true);
            this.addPackProduct(SkinPackType.Jungles, true);
            this.addPackProduct(SkinPackType.Monsters, true);
            this.addPackProduct(SkinPackType.Indie, true);
            this.addPackProduct(SkinPackType.Turtles, true);
            this.addPackProduct(SkinPackType.Invaders, true);
            this.addPackProduct(SkinPackType.Adventure, true);
            this.addPackProduct(SkinPackType.Space, true);
            this.addPackProduct(SkinPackType.Console, true);
            this.addPackProduct(SkinPackType.Plumber, true);

            // skins
            this.addSkinProduct(SkinType.Bebop);
            this.addSkinProduct(SkinType.Bellsprout);
            this.addSkinProduct(SkinType.Bomber);
            this.addSkinProduct(SkinType.Bubble);
            this.addSkinProduct(SkinType.Bulbasaur);
            this.addSkinProduct(SkinType.Caterpie);
            this.addSkinProduct(SkinType.Cave);
            this.addSkinProduct(SkinType.Charmander);
            this.addSkinProduct(SkinType.Chubaka);
            this.addSkinProduct(SkinType.CinnamonBun);
            this.addSkinProduct(SkinType.Coolpit);
            this.addSkinProduct(SkinType.Crang);
            this.addSkinProduct(SkinType.Critter);
            this.addSkinProduct(SkinType.Diglett);
            this.addSkinProduct(SkinType.Domo);
            this.addSkinProduct(SkinType.Don);
            this.addSkinProduct(SkinType.Ekans);
            this.addSkinProduct(SkinType.Evok);
            this.addSkinProduct(SkinType.Fin);
            this.addSkinProduct(SkinType.FootNinja);
            this.addSkinProduct(SkinType.Indi);
            this.addSkinProduct(SkinType.Jake);
            this.addSkinProduct(SkinType.Jigglypuff);
            this.addSkinProduct(SkinType.Joemy);
            this.addSkinProduct(SkinType.Kin);
            this.addSkinProduct(SkinType.Leo);
            this.addSkinProduct(SkinType.Link);
            this.addSkinProduct(SkinType.Luige);
            this.addSkinProduct(SkinType.LumpyPrincess);
            this.addSkinProduct(SkinType.Mankey);
            this.addSkinProduct(SkinType.Mario);
            this.addSkinProduct(SkinType.MeatBoy);
            this.addSkinProduct(SkinType.MGSnake);
            this.addSkinProduct(SkinType.Mike);
            this.addSkinProduct(SkinType.MincraftBoy);
            this.addSkinProduct(SkinType.ObiWan);
            this.addSkinProduct(SkinType.Oddish);
            this.addSkinProduct(SkinType.Panda);
            this.addSkinProduct(SkinType.PeppermintButler);
            this.addSkinProduct(SkinType.Pika);
            this.addSkinProduct(SkinType.Poliwhirl);
            this.addSkinProduct(SkinType.Psyduck);
            this.addSkinProduct(SkinType.Pulk);
            this.addSkinProduct(SkinType.R2d2);
            this.addSkinProduct(SkinType.Raf);
            this.addSkinProduct(SkinType.Rocksteady);
            this.addSkinProduct(SkinType.Samus);
            this.addSkinProduct(SkinType.Shreder);
            this.addSkinProduct(SkinType.Splinter);
            this.addSkinProduct(SkinType.Squirtle);
            this.addSkinProduct(SkinType.Stormtrooper);
            this.addSkinProduct(SkinType.Toad);
            this.addSkinProduct(SkinType.Venomoth);
            this.addSkinProduct(SkinType.Waluigi);
            this.addSkinProduct(SkinType.Weedle);
        }

        public IDictionary<string, BillingProductDefinition> ProductDefinitions { get; private set; }
        public IDictionary<string, BillingProductMetadata> DefaultProductMetadatas { get; private set; }
        public Dictionary<string, Action<BillingProduct>> OnProductBuyActions { get; private set; }
        public Dictionary<string, Func<BillingProductDefinition, bool>> IsProductForbiddenCheckers { get; private set; }
        public Dictionary<string, Func<BillingProductDefinition, bool>> IsProductBoughtCheckers { get; private set; }

        /// <summary>
        /// Reverse lookup from a product id string; an id that was never registered through
        /// addProduct yields ProductType.Undefined.
        /// </summary>
        public static ProductType GetProductType(string productId)
        {
            return (productTypes.ContainsKey(productId)) ? productTypes[productId] : ProductType.Undefined;
        }

        /// <summary>
        /// Lookup from a ProductType to its id; an unregistered type yields string.Empty rather
        /// than null.
        /// </summary>
        public static string GetProductId(ProductType productType)
        {
            return (productTypeIds.ContainsKey(productType)) ? productTypeIds[productType] : string.Empty;
        }

        /// <summary>
        /// Registers one variant of a pack: the normal one when sale is false, the sale one when
        /// true. The constructor calls it once for each, so both variants of a pack share one set
        /// of checkers.
        /// </summary>
        private void addPackProduct(SkinPackType packType, bool sale)
        {
            string packName = SkinTypeHelper.GetPackName(packType);
            string productName = string.Format("{0} pack", packName);

            ProductType packProductType = ProductTypeHelper.GetPackProductType(packType, sale);
            // Both variants are resolved whatever sale is, because the bought check must look at
            // each of them.
            ProductType packNormalProductType = ProductTypeHelper.GetPackProductType(packType, false);
            ProductType packSaleProductType = ProductTypeHelper.GetPackProductType(packType, true);

            // Pack price depends on the variant: a sale pack is listed at 2 and a normal pack at
            // 3, both in USD. For example, Forest normal is id "Forest" at 3 and Forest sale is id
            // "ForestSale" at 2, both named "<pack name> pack".
            this.addProduct(
                packProductType,
                new BillingProductMetadata(packName, productName, "USD", (sale) ? 2 : 3),
                (product) => {
                    // Records the exact variant that was bought (normal or sale), not both.
                    SkinHelper.UnlockSkinPack(packType);

                    Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AddBuyedProduct(packProductType);
                },
                // isProductForbiddenCheckers
                (product) => {
                    return false;
                },
                // isProductBoughtCheckers
                (product) => {
                    // Buying either variant counts as owning the pack, so after a ForestSale
                    // purchase both the Forest and ForestSale products report as bought.
                    return (Singleton<CreepPlayerManager>.Instance.CurrentPlayer.IsBuyedProduct(packNormalProductType) ||
                            Singleton<CreepPlayerManager>.Instance.CurrentPlayer.IsBuyedProduct(packSaleProductType));
                }
            );
            
        }

        /// <summary>
        /// Registers one skin at a fixed price of 1 USD. The product type comes from the skin's
        /// enum name, so the skin is sold under the ProductType member of the same name.
        /// </summary>
        private void addSkinProduct(SkinType skinType)
        {
            string skinName = SkinTypeHelper.GetSkinName(skinType);
            string productName = string.Format("{0} skin", skinName);

            // If ProductType has no member named like the skin, this is ProductType.Undefined and
            // the product registers under the id "Undefined".
            ProductType skinProductType = ProductTypeHelper.GetSkinProductType(skinType);

            this.addProduct(
                skinProductType,
                new BillingProductMetadata(skinName, productName, "USD", 1),
                (product) => {
                    SkinHelper.UnlockSkin(skinType);

                    Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AddBuyedProduct(skinProductType);
                },
                // isProductForbiddenCheckers
                (product) => {
                    return false;
                },
                // isProductBoughtCheckers
                (product) => {
                    return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.IsBuyedProduct(skinProductType);
                }
            );
        }

        /// <summary>
        /// Registers one product in the four per-instance dictionaries and in the two static id
        /// maps. It must run once per product type within one instance.
        /// </summary>
        private void addProduct(ProductType productType, BillingProductMetadata defaultProductMetadata, Action<BillingProduct> productBuyAction,
            Func<BillingProductDefinition, bool> forbidChecker, Func<BillingProductDefinition, bool> boughtChecker
        )
        {
            // The id is the enum member name, e.g. ProductType.ForestSale becomes "ForestSale".
            string productId = productType.ToString();
            // A repeated id is logged here. The Dictionary.Add calls that follow then throw
            // ArgumentException, because Add rejects a key that is already present.
            if (this.DefaultProductMetadatas.ContainsKey(productId))
            {
                global::DravonexFramework.DebugController.LogError("CreepBillingSettings.addProduct() - dublicate : productId = " + productId, null);
            }

            this.DefaultProductMetadatas.Add(productId, defaultProductMetadata);
            this.OnProductBuyActions.Add(productId, productBuyAction);
            this.IsProductForbiddenCheckers.Add(productId, forbidChecker);
            this.IsProductBoughtCheckers.Add(productId, boughtChecker);

            // The guards let a second instance run the same registrations without touching the
            // shared static maps.
            if (!productTypes.ContainsKey(productId))
            {
                productTypes.Add(productId, productType);
            }

            if (!productTypeIds.ContainsKey(productType))
            {
                productTypeIds.Add(productType, productId);
            }
        }

        /// <summary>
        /// Gives a registered product its store-specific id and consumption type. The product must
        /// already have been added through addProduct.
        /// </summary>
        protected void addProductDefinition(ProductType productType, string storSpecificId, Assets.DravonexFramework.Scripts.Core.Billing.Items.ConsumptionType consumptionType)
        {
            // For an unregistered type this returns string.Empty, so the definition would be
            // stored under the empty key and a second such call would throw on Add.
            string productId = GetProductId(productType);
            this.ProductDefinitions.Add(
                productId,
                new BillingProductDefinition(productId, storSpecificId, consumptionType)
            );
        }
    }
}
