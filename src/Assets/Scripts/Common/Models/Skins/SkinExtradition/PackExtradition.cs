/*
 * Base for the strategies that choose which skin pack a locked skin is drawn from. Each subclass
 * implements GetPack and returns a pack, or SkinPackType.Undefined when it has no pick. Subclasses
 * build their answer from two steps here: getLockedPacks maps each pack that still has a locked
 * skin to a count, and the min and max helpers reduce that map to the packs tied at the lowest or
 * highest count.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Common.Models.Skins.SkinExtradition
{
    public abstract class PackExtradition
    {
        public abstract SkinPackType GetPack(List<SkinPackType> exceptPacks);

        protected PackExtradition() { }

        /// <summary>
        /// Keys are the packs SkinHelper.GetLockedPacks reports, minus any listed in exceptPacks; a
        /// null exceptPacks filters nothing. The value counts the pack's already unlocked skins,
        /// not its locked ones. For example, a five-skin pack with two skins unlocked maps to 2.
        /// </summary>
        protected Dictionary<SkinPackType, int> getLockedPacks(List<SkinPackType> exceptPacks = null)
        {
            Player player = CreepPlayerManager.Instance.CurrentPlayer;
            List<SkinPackType> lockedPacks = SkinHelper.GetLockedPacks();
            Dictionary<SkinPackType, int> packs = new Dictionary<SkinPackType, int>();
            foreach (SkinPackType packType in lockedPacks)
            {
                if (exceptPacks == null || exceptPacks.Contains(packType) == false)
                {
                    packs.Add(packType, 0);
                    foreach (SkinType skinType in SkinTypeHelper.PacksContent[packType])
                    {
                        if (SkinHelper.IsSkinLocked(skinType) == false)
                        {
                            packs[packType]++;
                        }
                    }
                }
            }
            return packs;
        }

        /// <summary>
        /// Runs in two passes: it finds the highest count, then collects every pack with that
        /// count. {A:2, B:3, C:3} gives [B, C]. An empty map gives an empty list. A map of all
        /// zeros returns every key, because max stays 0.
        /// </summary>
        protected List<SkinPackType> getMaxUnlocksPacks(Dictionary<SkinPackType, int> packs)
        {
            List<SkinPackType> output = new List<SkinPackType>();
            int max = 0;
            foreach (SkinPackType packType in packs.Keys)
            {
                if (packs[packType] > max)
                {
                    max = packs[packType];
                }
            }
            foreach (SkinPackType packType in packs.Keys)
            {
                if (packs[packType] == max)
                {
                    output.Add(packType);
                }
            }
            return output;
        }

        /// <summary>
        /// Works like getMaxUnlocksPacks, but for the lowest count. The running minimum starts at
        /// 100, so only counts below 100 can be chosen. {A:0, B:2} gives [A], and an empty map
        /// gives an empty list.
        /// </summary>
        protected List<SkinPackType> getMinUnlocksPacks(Dictionary<SkinPackType, int> packs)
        {
            List<SkinPackType> output = new List<SkinPackType>();
            int min = 100;
            foreach (SkinPackType packType in packs.Keys)
            {
                if (packs[packType] < min)
                {
                    min = packs[packType];
                }
            }
            foreach (SkinPackType packType in packs.Keys)
            {
                if (packs[packType] == min)
                {
                    output.Add(packType);
                }
            }
            return output;
        }
    }
}
