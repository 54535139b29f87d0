/*
 * Purchasable products with explicit numeric values. NoAds is 1, the eleven packs are 2 to 12, and
 * a run of named products fills 13 to 69. Sale versions of the eleven packs are 70 to 80, in the
 * same order as the packs.
 */
namespace Assets.Scripts.CommonImpl.Billing
{
    public enum ProductType
    {
        Undefined = 0,

        /// <summary>
        /// NoAds is the only product outside the pack, named and sale ranges.
        /// </summary>
        NoAds = 1,

        /// <summary>
        /// Pack names match SkinPackType but sit one higher: Forest is 1 there and 2 here.
        /// Converting between the two enums by name lines them up; converting by numeric value does
        /// not.
        /// </summary>
        Forest = 2,
        Famous = 3,
        Jungles = 4,
        Monsters = 5,
        Indie = 6,
        Turtles = 7,
        Invaders = 8,
        Adventure = 9,
        Space = 10,
        Console = 11,
        Plumber = 12,

        /// <summary>
        /// Values here run without gaps from 13 to 69, 57 entries, so the sale block starts at 70
        /// right after Weedle.
        /// </summary>
        Bebop = 13,
        Bellsprout = 14,
        Bomber = 15,
        Bubble = 16,
        Bulbasaur = 17,
        Caterpie = 18,
        Cave = 19,
        Charmander = 20,
        Chubaka = 21,
        CinnamonBun = 22,
        Coolpit = 23,
        Crang = 24,
        Critter = 25,
        Diglett = 26,
        Domo = 27,
        Don = 28,
        Ekans = 29,
        Evok = 30,
        Fin = 31,
        FootNinja = 32,
        Indi = 33,
        Jake = 34,
        Jigglypuff = 35,
        Joemy = 36,
        Kin = 37,
        Kirby = 38,
        Leo = 39,
        Link = 40,
        Luige = 41,
        LumpyPrincess = 42,
        Mankey = 43,
        Mario = 44,
        MeatBoy = 45,
        MGSnake = 46,
        Mike = 47,
        MincraftBoy = 48,
        ObiWan = 49,
        Oddish = 50,
        Panda = 51,
        PeppermintButler = 52,
        Pika = 53,
        Poliwhirl = 54,
        Psyduck = 55,
        Pulk = 56,
        R2d2 = 57,
        Raf = 58,
        Rocksteady = 59,
        Samus = 60,
        Shreder = 61,
        Splinter = 62,
        Squirtle = 63,
        Stormtrooper = 64,
        Toad = 65,
        Venomoth = 66,
        Waluigi = 67,
        Wario = 68,
        Weedle = 69,

        //Sales
        ForestSale = 70,
        /// <summary>
        /// As with ForestSale, each sale value is its pack's value plus 68: Famous 3 gives 71, and
        /// Plumber 12 gives 80.
        /// </summary>
        FamousSale = 71,
        JunglesSale = 72,
        MonstersSale = 73,
        IndieSale = 74,
        TurtlesSale = 75,
        InvadersSale = 76,
        AdventureSale = 77,
        SpaceSale = 78,
        ConsoleSale = 79,
        PlumberSale = 80,
    }
}
