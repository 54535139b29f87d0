/*
 * Static queries and updates over the current player's unlocked-skin list, with PacksContent as
 * the catalogue. A skin is locked when that list lacks it, and a pack is locked while any of its
 * skins is. The extradition strategies rely on GetLockedPacks and IsSkinLocked to find candidate
 * packs and skins. Each member reads CreepPlayerManager.Instance.CurrentPlayer at call time, so
 * results follow whichever player is current.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Common.Models.Skins
{
    public static class SkinHelper
    {
        /// <summary>
        /// Read through on every access; nothing is cached here.
        /// </summary>
        private static List<SkinType> unlockedSkins
        {
            get { return CreepPlayerManager.Instance.CurrentPlayer.UnlockedSkins; }
        }

        public static bool IsSkinLocked(SkinType skinType)
        {
            return unlockedSkins.Contains(skinType) == false;
        }

        /// <summary>
        /// A pack missing from PacksContent, such as SkinPackType.Undefined, counts as locked.
        /// Otherwise the method returns true at the first locked skin, so a five-skin pack with
        /// four skins unlocked is still locked.
        /// </summary>
        public static bool IsPackLocked(SkinPackType packType)
        {
            if (SkinTypeHelper.PacksContent.ContainsKey(packType) == false)
            {
                return true;
            }
            foreach (SkinType skinType in SkinTypeHelper.PacksContent[packType])
            {
                if (IsSkinLocked(skinType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when no catalogue skin is locked, including when PacksContent is empty.
        /// Skins that belong to no pack are not checked.
        /// </summary>
        public static bool IsAllSkinsUnlocked()
        {
            foreach (SkinPackType packType in SkinTypeHelper.PacksContent.Keys)
            {
                foreach (SkinType skinType in SkinTypeHelper.PacksContent[packType])
                {
                    if(unlockedSkins.Contains(skinType) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Walks the PacksContent keys, so the result never includes Undefined, even though
        /// IsPackLocked treats it as locked.
        /// </summary>
        public static List<SkinPackType> GetLockedPacks()
        {
            var output = new List<SkinPackType>();
            foreach (SkinPackType packType in SkinTypeHelper.PacksContent.Keys)
            {
                if (IsPackLocked(packType))
                {
                    output.Add(packType);
                }
            }
            return output;
        }

        /// <summary>
        /// Complement of GetLockedPacks over the same keys: the packs whose every skin is unlocked.
        /// </summary>
        public static List<SkinPackType> GetUnlockedPacks()
        {
            var output = new List<SkinPackType>();
            foreach (SkinPackType packType in SkinTypeHelper.PacksContent.Keys)
            {
                if (IsPackLocked(packType) == false)
                {
                    output.Add(packType);
                }
            }
            return output;
        }

        /// <summary>
        /// Only skins listed in some pack are reported; order follows the PacksContent enumeration.
        /// </summary>
        public static List<SkinType> GetLockedSkins()
        {
            var output = new List<SkinType>();
            foreach (SkinPackType packType in SkinTypeHelper.PacksContent.Keys)
            {
                foreach (SkinType skinType in SkinTypeHelper.PacksContent[packType])
                {
                    if (unlockedSkins.Contains(skinType) == false)
                    {
                        output.Add(skinType);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Adds to the list returned by the player's UnlockedSkins and skips skins already present,
        /// so repeated calls add no duplicate.
        /// </summary>
        public static void UnlockSkin(SkinType skinType)
        {
            if (unlockedSkins.Contains(skinType) == false)
            {
                unlockedSkins.Add(skinType);
            }
        }

        /// <summary>
        /// Unknown packs are ignored. Otherwise each skin goes through UnlockSkin, so skins that
        /// are already unlocked stay as they are.
        /// </summary>
        public static void UnlockSkinPack(SkinPackType packType)
        {
            if (SkinTypeHelper.PacksContent.ContainsKey(packType) == false)
            {
                return;
            }
            foreach (SkinType skinType in SkinTypeHelper.PacksContent[packType])
            {
                UnlockSkin(skinType);
            }
        }
    }
}
