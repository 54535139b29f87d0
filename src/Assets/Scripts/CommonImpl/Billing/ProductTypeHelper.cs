/*
 * Converts between ProductType and the skin enums SkinPackType and SkinType. Pack conversions are
 * explicit switches that fold a pack's normal and sale products into one SkinPackType. Skin
 * conversions instead parse one enum's member name into the other, so they succeed only when both
 * enums have a member of the same name. Failed lookups end in each enum's Undefined value, and the
 * Is… predicates are built on that.
 */
using System;

using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.CommonImpl.Billing
{
    public static class ProductTypeHelper
    {
        /// <summary>
        /// Type objects kept in fields for the Enum.Parse calls below.
        /// </summary>
        private static Type skinEnumType = typeof(SkinType);
        private static Type productEnumType = typeof(ProductType);

        /// <summary>
        /// True only for the normal and sale products of the eleven packs handled in
        /// GetProductPackType; NoAds, skins and Undefined give false.
        /// </summary>
        public static bool IsPackProductType(ProductType productType)
        {
            return (SkinPackType.Undefined == GetProductPackType(productType)) ? false : true;
        }

        /// <summary>
        /// Picks the sale or normal product for a pack; any pack outside the switch, including
        /// Undefined, falls through to ProductType.Undefined whatever sale is.
        /// </summary>
        public static ProductType GetPackProductType(SkinPackType packType, bool sale)
        {
            switch(packType)
            {
                case SkinPackType.Forest:
                    return (sale) ? ProductType.ForestSale : ProductType.Forest;
                case SkinPackType.Famous:
                    return (sale) ? ProductType.FamousSale : ProductType.Famous;
                case SkinPackType.Jungles:
                    return (sale) ? ProductType.JunglesSale : ProductType.Jungles;
                case SkinPackType.Monsters:
                    return (sale) ? ProductType.MonstersSale : ProductType.Monsters;
                case SkinPackType.Indie:
                    return (sale) ? ProductType.IndieSale : ProductType.Indie;
                case SkinPackType.Turtles:
                    return (sale) ? ProductType.TurtlesSale : ProductType.Turtles;
                case SkinPackType.Invaders:
                    return (sale) ? ProductType.InvadersSale : ProductType.Invaders;
                case SkinPackType.Adventure:
                    return (sale) ? ProductType.AdventureSale : ProductType.Adventure;
                case SkinPackType.Space:
                    return (sale) ? ProductType.SpaceSale : ProductType.Space;
                case SkinPackType.Console:
                    return (sale) ? ProductType.ConsoleSale : ProductType.Console;
                case SkinPackType.Plumber:
                    return (sale) ? ProductType.PlumberSale : ProductType.Plumber;
            }

            return ProductType.Undefined;
        }

        /// <summary>
        /// Inverse of GetPackProductType, except that both variants map to the same pack:
        /// ProductType.Forest and ProductType.ForestSale both give SkinPackType.Forest.
        /// </summary>
        public static SkinPackType GetProductPackType(ProductType productType)
        {
			switch(productType)
            {
                case ProductType.Forest: case ProductType.ForestSale:
                    return SkinPackType.Forest;
                case ProductType.Famous: case ProductType.FamousSale:
                    return SkinPackType.Famous;
                case ProductType.Jungles: case ProductType.JunglesSale:
                    return SkinPackType.Jungles;
                case ProductType.Monsters: case ProductType.MonstersSale:
                    return SkinPackType.Monsters;
                case ProductType.Indie: case ProductType.IndieSale:
                    return SkinPackType.Indie;
                case ProductType.Turtles: case ProductType.TurtlesSale:
                    return SkinPackType.Turtles;
                case ProductType.Invaders: case ProductType.InvadersSale:
                    return SkinPackType.Invaders;
                case ProductType.Adventure: case ProductType.AdventureSale:
                    return SkinPackType.Adventure;
                case ProductType.Space: case ProductType.SpaceSale:
                    return SkinPackType.Space;
                case ProductType.Console: case ProductType.ConsoleSale:
                    return SkinPackType.Console;
                case ProductType.Plumber: case ProductType.PlumberSale:
                    return SkinPackType.Plumber;
            }

            return SkinPackType.Undefined;
        }


        /// <summary>
        /// True when the product's name parses to a SkinType other than Undefined, e.g.
        /// ProductType.Mario gives true if SkinType has a member named Mario.
        /// </summary>
        public static bool IsSkinProductType(ProductType productType)
        {
            return (SkinType.Undefined == GetProductSkinType(productType)) ? false : true;
        }

        /// <summary>
        /// Enum.Parse without the ignoreCase argument matches case-sensitively, so the two enum
        /// member names must match exactly.
        /// </summary>
        public static ProductType GetSkinProductType(SkinType skinType)
        {
            try
            {
                return (ProductType)Enum.Parse(ProductTypeHelper.productEnumType, skinType.ToString());
            }
            catch (Exception)
            {
                // The exception from Enum.Parse is swallowed after a warning log, and the caller
                // gets ProductType.Undefined.
                global::DravonexFramework.DebugController.Log("Warning! ProductTypeHelper.GetSkinProductType(skinType = " + skinType + ") - product not found ", null);
            }

            return ProductType.Undefined;
        }

        /// <summary>
        /// Same name match in the other direction; a product with no SkinType member of the same
        /// name logs a warning and yields SkinType.Undefined.
        /// </summary>
        public static SkinType GetProductSkinType(ProductType productType)
        {
            try
            {
                return (SkinType)Enum.Parse(ProductTypeHelper.skinEnumType, productType.ToString());
            }
            catch (Exception)
            {
                global::DravonexFramework.DebugController.Log("Warning! ProductTypeHelper.GetProductSkinType(productType = " + productType + ") - skin not found ", null);
            }

            return SkinType.Undefined;
        }
    }
}
