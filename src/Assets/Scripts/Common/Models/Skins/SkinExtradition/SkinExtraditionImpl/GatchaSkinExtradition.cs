/*
 * Gatcha draw that uses only the fewest-unlocks strategy. It excludes the packs of the player's
 * current gatcha skin, weekly award skin and equipped skin. It records the drawn skin as the new
 * gatcha skin, so the next draw also avoids that skin's pack.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Models.Skins.SkinExtradition.PackExtraditionImpl;
using Assets.Scripts.Common.Skins;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Common.Models.Skins.SkinExtradition.SkinExtraditionImpl
{
	public class GatchaSkinExtradition : SkinExtradition
	{
        /// <summary>
        /// Created on first read and then reused by this instance.
        /// </summary>
        private List<PackExtradition> packExtraditionsSequence;

        public GatchaSkinExtradition() { }

        protected override List<PackExtradition> packExtraditions
        {
            get
            {
                if(packExtraditionsSequence == null)
                {
                    packExtraditionsSequence = new List<PackExtradition>()
                    {
                        new PriorityLocksPE()
                    };
                }
                return packExtraditionsSequence;
            }
        }

        /// <summary>
        /// Rebuilt on every read from the current player's state. A skin that belongs to no pack
        /// contributes SkinPackType.Undefined, which matches no key of PacksContent.
        /// </summary>
        protected override List<SkinPackType> exceptPacks
        {
            get 
            {
                Player player = CreepPlayerManager.Instance.CurrentPlayer;
                return new List<SkinPackType>()
                {
                    SkinTypeHelper.GetPackType(player.Gatcha.Skin),
                    SkinTypeHelper.GetPackType(player.GetWeekAwardSkin()),
                    SkinTypeHelper.GetPackType(player.CurrentSkin)
                };
            }
        }

        /// <summary>
        /// Stores the result even when it is SkinType.Undefined.
        /// </summary>
        protected override void onAfterExtraditeSkin(SkinType skinType)
        {
            CreepPlayerManager.Instance.CurrentPlayer.Gatcha.Skin = skinType;
        }
	}
}
