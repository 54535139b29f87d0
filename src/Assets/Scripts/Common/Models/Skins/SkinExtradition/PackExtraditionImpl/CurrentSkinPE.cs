/*
 * Strategy that proposes the pack of the player's equipped skin, but only while that pack still
 * has a locked skin and is not in exceptPacks; otherwise it returns SkinPackType.Undefined so the
 * caller tries the next strategy.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Common.Models.Skins.SkinExtradition.PackExtraditionImpl
{
    public class CurrentSkinPE : PackExtradition
    {
        public CurrentSkinPE() { }

        public override SkinPackType GetPack(List<SkinPackType> exceptPacks)
        {
            Player player = CreepPlayerManager.Instance.CurrentPlayer;
            List<SkinPackType> lockedPacks = SkinHelper.GetLockedPacks();
            SkinPackType curPack = SkinTypeHelper.GetPackType(player.CurrentSkin);
           
            return lockedPacks.Contains(curPack) && !exceptPacks.Contains(curPack) ? curPack : SkinPackType.Undefined;
        }
    }
}
