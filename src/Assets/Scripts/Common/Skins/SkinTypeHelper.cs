/*
 * Static catalogue of skins and packs. It records which skins belong to each pack and the
 * background style of each pack. It also holds the display names of skins and packs and builds
 * sprite and animation name strings from a skin and a mode. PacksContent is the table that the
 * skin helpers and extradition strategies iterate, and GetPackType inverts it to find a skin's
 * pack. The tables are filled at type initialization, and nothing shown here modifies them.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Gameplay;

namespace Assets.Scripts.Common.Skins
{
    /// <summary>
    /// Has a public constructor but only static members.
    /// </summary>
    public class SkinTypeHelper
    {
        public SkinTypeHelper() { }

        /// <summary>
        /// Lists the same eleven packs that key PacksContent, in the same order; Undefined is not
        /// among them.
        /// </summary>
        public readonly static List<SkinPackType> SupportedPackTypes = new List<SkinPackType>()
        {
            SkinPackType.Forest, SkinPackType.Famous, SkinPackType.Jungles, SkinPackType.Monsters,
            SkinPackType.Indie, SkinPackType.Turtles, SkinPackType.Invaders, SkinPackType.Adventure,
            SkinPackType.Space, SkinPackType.Console, SkinPackType.Plumber
        };

        /// <summary>
        /// Each of the eleven packs holds five skins, and no skin appears in two packs, so
        /// GetPackType does not depend on key order. SkinType members outside every pack, such as
        /// Kirby and Wario, never appear in GetLockedSkins, in pack counts or in extradition draws.
        /// </summary>
        public readonly static Dictionary<SkinPackType, List<SkinType>> PacksContent = new Dictionary<SkinPackType, List<SkinType>>()
        {
            { SkinPackType.Forest, new List<SkinType>() 
                {
                    SkinType.Oddish, SkinType.Diglett, SkinType.Bellsprout, SkinType.Psyduck, SkinType.Poliwhirl
                }
            },
            { SkinPackType.Famous, new List<SkinType>() 
                {
                    SkinType.Squirtle, SkinType.Pika, SkinType.Charmander, SkinType.Jigglypuff, SkinType.Bulbasaur
                }
            },
            { SkinPackType.Jungles, new List<SkinType>() 
                {
                    SkinType.Weedle, SkinType.Venomoth, SkinType.Caterpie, SkinType.Ekans, SkinType.Mankey
                }
            },
            { SkinPackType.Monsters, new List<SkinType>() 
                {
                    SkinType.Bubble, SkinType.Domo, SkinType.Pulk, SkinType.Critter, SkinType.Panda
                }
            },
            { SkinPackType.Indie, new List<SkinType>() 
                {
                    SkinType.MeatBoy, SkinType.MincraftBoy, SkinType.Indi, SkinType.Cave, SkinType.Joemy
                }
            },
            { SkinPackType.Turtles, new List<SkinType>() 
                {
                    SkinType.Don, SkinType.Leo, SkinType.Mike, SkinType.Raf, SkinType.Splinter
                }
            },
            { SkinPackType.Invaders, new List<SkinType>() 
                {
                    SkinType.Bebop, SkinType.Crang, SkinType.FootNinja, SkinType.Rocksteady, SkinType.Shreder
                }
            },
            { SkinPackType.Adventure, new List<SkinType>() 
                {
                    SkinType.CinnamonBun, SkinType.Fin, SkinType.Jake, SkinType.LumpyPrincess, SkinType.PeppermintButler
                }
            },
            { SkinPackType.Space, new List<SkinType>() 
                {
                    SkinType.Chubaka, SkinType.Evok, SkinType.ObiWan, SkinType.R2d2, SkinType.Stormtrooper
                }
            },
            { SkinPackType.Console, new List<SkinType>() 
                {
                    SkinType.Link, SkinType.Samus, SkinType.Coolpit, SkinType.Bomber, SkinType.MGSnake
                }
            },
            { SkinPackType.Plumber, new List<SkinType>() 
                {
                    SkinType.Luige, SkinType.Mario, SkinType.Toad, SkinType.Waluigi, SkinType.Kin
                }
            },            
        };

        /// <summary>
        /// Covers every pack plus SkinPackType.Undefined, so looking up the pack of a skin that
        /// belongs to no pack still finds BG01. Several packs share a style; for example, Forest,
        /// Famous and Jungles all map to BG01.
        /// </summary>
        public readonly static Dictionary<SkinPackType, BackgroundStyleType> PacksStyles = new Dictionary<SkinPackType, BackgroundStyleType>()
        {
            { SkinPackType.Forest, BackgroundStyleType.BG01 },
            { SkinPackType.Famous, BackgroundStyleType.BG01 },
            { SkinPackType.Jungles, BackgroundStyleType.BG01 },
            { SkinPackType.Monsters, BackgroundStyleType.BG02 },
            { SkinPackType.Indie, BackgroundStyleType.BG03 },
            { SkinPackType.Turtles, BackgroundStyleType.BG04 },
            { SkinPackType.Invaders, BackgroundStyleType.BG04 },
            { SkinPackType.Adventure, BackgroundStyleType.BG05 },
            { SkinPackType.Console, BackgroundStyleType.BG06 },
            { SkinPackType.Plumber, BackgroundStyleType.BG06 },
            { SkinPackType.Space, BackgroundStyleType.BG07 },
            { SkinPackType.Undefined, BackgroundStyleType.BG01 },
        };

        /// <summary>
        /// Any mode without a case falls through to "_".
        /// </summary>
        public static string GetSkinModeToken(SkinMode skinMode)
        {
            switch (skinMode)
            {
                case SkinMode.Stand:
                    return "idle";
                case SkinMode.Fly:
                    return "fly";
                case SkinMode.Walk:
                    return "walk";
            }
            return "_";
        }

        /// <summary>
        /// Builds "&lt;skin&gt;_&lt;token&gt;_" from the enum member name. Don with SkinMode.Walk
        /// gives "Don_walk_", and the default Stand mode gives "Don_idle_". GetSkinSpriteName uses
        /// the same pattern with "01" appended.
        /// </summary>
        public static string GetSkinAnimationPrefix(SkinType skinType, SkinMode skinMode = SkinMode.Stand)
        {
            return string.Format("{0}_{1}_", skinType.ToString(), GetSkinModeToken(skinMode));
        }

        /// <summary>
        /// Don in the default mode gives "Don_idle_01". A mode with no token gives "Don___01",
        /// because the fallback token is itself an underscore.
        /// </summary>
        public static string GetSkinSpriteName(SkinType skinType, SkinMode skinMode = SkinMode.Stand)
        {
            return string.Format("{0}_{1}_01", skinType.ToString(), GetSkinModeToken(skinMode));
        }

        /// <summary>
        /// Linear scan over at most eleven packs of five skins. Returns the first pack that lists
        /// the skin. Skins in no pack, including SkinType.Undefined, Kirby and Wario, give
        /// SkinPackType.Undefined.
        /// </summary>
        public static SkinPackType GetPackType(SkinType skinType)
        {
            foreach (SkinPackType packType in PacksContent.Keys)
            {
                if (PacksContent[packType].Contains(skinType))
                {
                    return packType;
                }
            }
            return SkinPackType.Undefined;
        }

        /// <summary>
        /// Returns a display name that often differs from the enum member name used in sprite
        /// names; for example, Bebop gives "Pigman". Kirby, Wario, SkinType.Undefined and any
        /// unlisted member give "???".
        /// </summary>
        public static string GetSkinName(SkinType skinType)
        {
            switch (skinType)
            {
                case SkinType.Bebop:
                    return "Pigman";
                case SkinType.Bellsprout:
                    return "Yieplant";
                case SkinType.Bomber:
                    return "Bomber";
                case SkinType.Bubble:
                    return "Bubble";
                case SkinType.Bulbasaur:
                    return "Bulsaur";
                case SkinType.Caterpie:
                    return "Caterpillar";
                case SkinType.Cave:
                    return "Dave";
                case SkinType.Charmander:
                    return "Firemander";
                case SkinType.Chubaka:
                    return "Sheshaka";
                case SkinType.CinnamonBun:
                    return "Cinnamon";
                case SkinType.Coolpit:
                    return "Cherryboy";
                case SkinType.Crang:
                    return "Brain";
                case SkinType.Critter:
                    return "Beast";
                case SkinType.Diglett:
                    return "Biglett";
                case SkinType.Domo:
                    return "Browny";
                case SkinType.Don:
                    return "Don";
                case SkinType.Ekans:
                    return "Snakens";
                case SkinType.Evok:
                    return "Plushy";
                case SkinType.Fin:
                    return "Gil";
                case SkinType.FootNinja:
                    return "Ninja";
                case SkinType.Indi:
                    return "Indi";
                case SkinType.Jake:
                    return "Dog";
                case SkinType.Jigglypuff:
                    return "Puff";
                case SkinType.Joemy:
                    return "Jumy";
                case SkinType.Kin:
                    return "Shroom";
                case SkinType.Kirby:
                    return "???";
                case SkinType.Leo:
                    return "Leo";
                case SkinType.Link:
                    return "Blink";
                case SkinType.Luige:
                    return "Green plumber";
                case SkinType.LumpyPrincess:
                    return "Lumpy";
                case SkinType.Mankey:
                    return "Ape";
                case SkinType.Mario:
                    return "Plumber Man";
                case SkinType.MeatBoy:
                    return "Meatman";
                case SkinType.MGSnake:
                    return "Snake";
                case SkinType.Mike:
                    return "Mike";
                case SkinType.MincraftBoy:
                    return "Brickboy";
                case SkinType.ObiWan:
                    return "Ken Obi";
                case SkinType.Oddish:
                    return "Radish";
                case SkinType.Panda:
                    return "Panda";
                case SkinType.PeppermintButler:
                    return "Butler";
                case SkinType.Pika:
                    return "Electro";
                case SkinType.Poliwhirl:
                    return "Whirl";
                case SkinType.Psyduck:
                    return "Duck";
                case SkinType.Pulk:
                    return "Palk";
                case SkinType.R2d2:
                    return "T1G1";
                case SkinType.Raf:
                    return "Rufael";
                case SkinType.Rocksteady:
                    return "Rhino man";
                case SkinType.Samus:
                    return "Exoskeleton";
                case SkinType.Shreder:
                    return "Shreder";
                case SkinType.Splinter:
                    return "Ratman";
                case SkinType.Squirtle:
                    return "Turtle";
                case SkinType.Stormtrooper:
                    return "Trooper";
                case SkinType.Toad:
                    return "Mushroom Man";
                case SkinType.Venomoth:
                    return "Fluffy";
                case SkinType.Waluigi:
                    return "Anti Lui";
                case SkinType.Wario:
                    return "???";
                case SkinType.Weedle:
                    return "Yellowpillar";
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Pack display names match the enum member names. SkinPackType.Undefined and any unlisted
        /// pack give "???".
        /// </summary>
        public static string GetPackName(SkinPackType packType)
        {
            switch (packType)
            {
                case SkinPackType.Forest:
                    return "Forest";
                case SkinPackType.Famous:
                    return "Famous";
                case SkinPackType.Jungles:
                    return "Jungles";
                case SkinPackType.Monsters:
                    return "Monsters";
                case SkinPackType.Indie:
                    return "Indie";
                case SkinPackType.Turtles:
                    return "Turtles";
                case SkinPackType.Invaders:
                    return "Invaders";
                case SkinPackType.Adventure:
                    return "Adventure";
                case SkinPackType.Space:
                    return "Space";
                case SkinPackType.Console:
                    return "Console";
                case SkinPackType.Plumber:
                    return "Plumber";
                default:
                    return "???";
            }
        }
    }
}
