/*
 * Strategy that proposes the locked pack with the most unlocked skins, and only when that pack
 * leads alone. The counts ignore exceptPacks, so an excepted leader yields Undefined rather than
 * the runner-up. A tie such as {A:3, B:3} also yields Undefined.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.Common.Models.Skins.SkinExtradition.PackExtraditionImpl
{
    public class MaxUnloksPE : PackExtradition
    {
        public MaxUnloksPE() { }

        public override SkinPackType GetPack(List<SkinPackType> exceptPacks)
        {
            Dictionary<SkinPackType, int> packs = getLockedPacks();
            List<SkinPackType> lockedPacks = getMaxUnlocksPacks(packs);

            if (lockedPacks.Count == 1 && exceptPacks.Contains(lockedPacks[0]) == false)
            {
                return lockedPacks[0];
            }
            return SkinPackType.Undefined;
        }
    }
}
