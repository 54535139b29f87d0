/*
 * Builds the iOS billing settings in one constructor. It stores two restore-purchase flags passed
 * in by the caller, then calls addProductDefinition once for each store product, pairing a
 * ProductType value with its store identifier. Every product is marked
 * ConsumptionType.NonConsumable. The catalogue is written in three runs: the NoAds item and the
 * themed packs, a Sale twin for each pack with its own identifier, and single characters. Nothing
 * changes after construction unless a subclass uses the protected setters, so an instance has its
 * full catalogue as soon as it exists.
 */
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.Extensions.Dravonex.UnityBilling;

namespace Assets.Scripts.CommonImpl.Billing.Types
{
    /// <summary>
    /// Just implementation of billing settings
    /// </summary>
    public class CreepUnityIOSBillingSettings : CreepBillingSettings, IUnityBillingSettings
    {
        /// <summary>
        /// Exposed through IUnityBillingSettings and copied from the first constructor argument.
        /// The setter is protected, so only this class or a subclass can change it after
        /// construction.
        /// </summary>
        public bool RestorePurchasesOnLoadProducts { get; protected set; }

        /// <summary>
        /// Copied from the second constructor argument and read through IUnityBillingSettings. Like
        /// the other flag, it can be changed only from this class or a subclass.
        /// </summary>
        public bool ManuallyRestorePurchasesSupport { get; protected set; }
        
        /// <summary>
        /// Both flags are stored before any product is added. The definitions themselves do not
        /// depend on either flag, so the catalogue is the same whatever the caller passes.
        /// </summary>
        public CreepUnityIOSBillingSettings(bool restorePurchasesOnLoadProducts, bool manuallyRestorePurchasesSupport)
        {
            RestorePurchasesOnLoadProducts = restorePurchasesOnLoadProducts;
            ManuallyRestorePurchasesSupport = manuallyRestorePurchasesSupport;

            // Each call below passes ConsumptionType.NonConsumable, so every product in this table
            // is described as a one-time purchase. A consumable item would need a different
            // ConsumptionType in its own call. NoAds comes first and has its own identifier,
            // separate from all the content packs.
            addProductDefinition(ProductType.NoAds, "com.ellarix.pixeldrop.iap.noads",
                ConsumptionType.NonConsumable);
            // The packs use the enum name in lower case as the identifier suffix. For example,
            // ProductType.Forest maps to the id ending in iap.forest, and ProductType.Plumber maps
            // to the id ending in iap.plumber.
            addProductDefinition(ProductType.Forest, "com.ellarix.pixeldrop.iap.forest", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Famous, "com.ellarix.pixeldrop.iap.famous", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Jungles, "com.ellarix.pixeldrop.iap.jungles", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Monsters, "com.ellarix.pixeldrop.iap.monsters",
                ConsumptionType.NonConsumable);
            // ProductType.Indie is a pack with the id ending in iap.indie. It is a separate entry
            // from the character ProductType.Indi further down, whose id ends in iap.indi. The two
            // differ by one letter in both the enum name and the id.
            addProductDefinition(ProductType.Indie, "com.ellarix.pixeldrop.iap.indie", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Turtles, "com.ellarix.pixeldrop.iap.turtles", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Invaders, "com.ellarix.pixeldrop.iap.invaders",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Adventure, "com.ellarix.pixeldrop.iap.adventure",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Space, "com.ellarix.pixeldrop.iap.space", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Console, "com.ellarix.pixeldrop.iap.console", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Plumber, "com.ellarix.pixeldrop.iap.plumber", ConsumptionType.NonConsumable);
            // Each pack from Forest to Plumber has a second ProductType ending in Sale, with its
            // own identifier. That identifier is the pack suffix followed by sale; for example,
            // ProductType.ForestSale maps to the id ending in iap.forestsale. A pack and its Sale
            // twin are therefore two distinct store products in this table. Adding a new pack with
            // a sale version takes two calls in this file.
            addProductDefinition(ProductType.ForestSale, "com.ellarix.pixeldrop.iap.forestsale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.FamousSale, "com.ellarix.pixeldrop.iap.famoussale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.JunglesSale, "com.ellarix.pixeldrop.iap.junglessale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.MonstersSale, "com.ellarix.pixeldrop.iap.monsterssale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.IndieSale, "com.ellarix.pixeldrop.iap.indiesale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.TurtlesSale, "com.ellarix.pixeldrop.iap.turtlessale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.InvadersSale, "com.ellarix.pixeldrop.iap.invaderssale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.AdventureSale, "com.ellarix.pixeldrop.iap.adventuresale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.SpaceSale, "com.ellarix.pixeldrop.iap.spacesale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.ConsoleSale, "com.ellarix.pixeldrop.iap.consolesale",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.PlumberSale, "com.ellarix.pixeldrop.iap.plumbersale",
                ConsumptionType.NonConsumable);
            // From here on, the id suffix often differs from the ProductType name. For example,
            // ProductType.Bebop maps to iap.pigman and ProductType.Cave maps to iap.dave. The
            // store id for a character therefore has to be looked up in this table and cannot be
            // built from the enum name. Editing a suffix here points that enum value at a
            // different store product.
            addProductDefinition(ProductType.Bebop, "com.ellarix.pixeldrop.iap.pigman", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Bellsprout, "com.ellarix.pixeldrop.iap.yieplant",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Bomber, "com.ellarix.pixeldrop.iap.bomber", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Bubble, "com.ellarix.pixeldrop.iap.bubble", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Bulbasaur, "com.ellarix.pixeldrop.iap.bulsaur", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Caterpie, "com.ellarix.pixeldrop.iap.caterpillar",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Cave, "com.ellarix.pixeldrop.iap.dave", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Charmander, "com.ellarix.pixeldrop.iap.firemander",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Chubaka, "com.ellarix.pixeldrop.iap.sheshaka", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.CinnamonBun, "com.ellarix.pixeldrop.iap.cinnamon",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Coolpit, "com.ellarix.pixeldrop.iap.cherryboy", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Crang, "com.ellarix.pixeldrop.iap.brain", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Critter, "com.ellarix.pixeldrop.iap.beast", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Diglett, "com.ellarix.pixeldrop.iap.biglett", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Domo, "com.ellarix.pixeldrop.iap.browny", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Don, "com.ellarix.pixeldrop.iap.don", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Ekans, "com.ellarix.pixeldrop.iap.snakens", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Evok, "com.ellarix.pixeldrop.iap.plushy", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Fin, "com.ellarix.pixeldrop.iap.gil", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.FootNinja, "com.ellarix.pixeldrop.iap.ninja", ConsumptionType.NonConsumable);
            // This is the character ProductType.Indi, not the pack ProductType.Indie defined
            // above. The two ids differ only in the last letter.
            addProductDefinition(ProductType.Indi, "com.ellarix.pixeldrop.iap.indi", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Jake, "com.ellarix.pixeldrop.iap.dog", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Jigglypuff, "com.ellarix.pixeldrop.iap.puff", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Joemy, "com.ellarix.pixeldrop.iap.jumy", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Kin, "com.ellarix.pixeldrop.iap.shroom", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Leo, "com.ellarix.pixeldrop.iap.leo", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Link, "com.ellarix.pixeldrop.iap.blink", ConsumptionType.NonConsumable);
            // ProductType.Luige, ProductType.Mario and the pack ProductType.Plumber each have
            // their own identifier: greenplumber, plumberman and plumber. Renaming any of these
            // suffixes must keep all three distinct.
            addProductDefinition(ProductType.Luige, "com.ellarix.pixeldrop.iap.greenplumber", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.LumpyPrincess, "com.ellarix.pixeldrop.iap.lumpy", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Mankey, "com.ellarix.pixeldrop.iap.ape", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Mario, "com.ellarix.pixeldrop.iap.plumberman", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.MeatBoy, "com.ellarix.pixeldrop.iap.meatman", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.MGSnake, "com.ellarix.pixeldrop.iap.snake", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Mike, "com.ellarix.pixeldrop.iap.mike", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.MincraftBoy, "com.ellarix.pixeldrop.iap.brickboy",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.ObiWan, "com.ellarix.pixeldrop.iap.kenobi", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Oddish, "com.ellarix.pixeldrop.iap.radish", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Panda, "com.ellarix.pixeldrop.iap.panda", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.PeppermintButler, "com.ellarix.pixeldrop.iap.butler",
                ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Pika, "com.ellarix.pixeldrop.iap.electro", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Poliwhirl, "com.ellarix.pixeldrop.iap.whirl", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Psyduck, "com.ellarix.pixeldrop.iap.duck", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Pulk, "com.ellarix.pixeldrop.iap.palk", ConsumptionType.NonConsumable);
            // Here too the suffix (t1g1) does not follow the enum name R2d2. Any code that needs
            // this product's store id must get it from this mapping.
            addProductDefinition(ProductType.R2d2, "com.ellarix.pixeldrop.iap.t1g1", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Raf, "com.ellarix.pixeldrop.iap.rufael", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Rocksteady, "com.ellarix.pixeldrop.iap.rhinoman", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Samus, "com.ellarix.pixeldrop.iap.exoskeleton", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Shreder, "com.ellarix.pixeldrop.iap.shreder", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Splinter, "com.ellarix.pixeldrop.iap.ratman", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Squirtle, "com.ellarix.pixeldrop.iap.turtle", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Stormtrooper, "com.ellarix.pixeldrop.iap.trooper", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Toad, "com.ellarix.pixeldrop.iap.mushroomman", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Venomoth, "com.ellarix.pixeldrop.iap.fluffy", ConsumptionType.NonConsumable);
            addProductDefinition(ProductType.Waluigi, "com.ellarix.pixeldrop.iap.antilui", ConsumptionType.NonConsumable);
            // This is the last character entry. A new product follows the same pattern: a
            // ProductType value, an id under the same prefix, and ConsumptionType.NonConsumable if
            // it is a one-time unlock.
            addProductDefinition(ProductType.Weedle, "com.ellarix.pixeldrop.iap.yellowpillar",
                ConsumptionType.NonConsumable);
        }
    }
}
