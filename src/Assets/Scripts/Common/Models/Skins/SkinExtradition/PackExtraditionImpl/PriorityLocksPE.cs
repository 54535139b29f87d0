/*
 * Strategy that picks, among locked packs not in exceptPacks, one of those with the fewest
 * unlocked skins, breaking ties at random; with no candidate it returns SkinPackType.Undefined.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.Common.Models.Skins.SkinExtradition.PackExtraditionImpl
{
    public class PriorityLocksPE : PackExtradition
    {
        public PriorityLocksPE() { }

        public override SkinPackType GetPack(List<SkinPackType> exceptPacks)
        {
            Dictionary<SkinPackType, int> packs = getLockedPacks(exceptPacks);
            List<SkinPackType> lockedPacks = getMinUnlocksPacks(packs);
            return (ListHelper.IsEmpty(lockedPacks)) ? SkinPackType.Undefined : RandomHelper.GetRandomElement(lockedPacks);
        }
    }
}
