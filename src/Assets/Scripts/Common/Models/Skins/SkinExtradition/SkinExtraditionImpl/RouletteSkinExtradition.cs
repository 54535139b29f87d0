/*
 * Roulette draw that tries three strategies in order: a lone leader by unlocked count, then the
 * pack of the equipped skin, then a random pick among packs with the most unlocked skins. Each
 * strategy excludes the pack of the previous roulette skin, and the hook saves every result as
 * that skin. So a drawn skin never comes from the same pack as the one before it.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Models.Skins.SkinExtradition.PackExtraditionImpl;
using Assets.Scripts.Common.Skins;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Common.Models.Skins.SkinExtradition.SkinExtraditionImpl
{
	public class RouletteSkinExtradition : SkinExtradition
	{
		/// <summary>
		/// Created on first read and kept; list order is the strategy priority.
		/// </summary>
		private List<PackExtradition> packExtraditionsSequence;

		public RouletteSkinExtradition() { }

		protected override List<PackExtradition> packExtraditions
		{
			get
			{
				if (packExtraditionsSequence == null)
				{
					packExtraditionsSequence = new List<PackExtradition>()
					{
                        new MaxUnloksPE(),
						new CurrentSkinPE(),
						new PriorityUnlocksPE()
					};
				}
				return packExtraditionsSequence;
			}
		}

		protected override List<SkinPackType> exceptPacks
		{
			get
			{
                Player player = CreepPlayerManager.Instance.CurrentPlayer;
                return new List<SkinPackType>()
                {
                    SkinTypeHelper.GetPackType(player.Roulette.Skin)
                };
			}
		}

		protected override void onAfterExtraditeSkin(SkinType skinType)
		{
			CreepPlayerManager.Instance.CurrentPlayer.Roulette.Skin = skinType;
		}
	}
}
