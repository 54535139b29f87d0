/*
 * Template for handing out a locked skin. ExtraditeSkin asks each strategy in packExtraditions, in
 * list order, for a pack, excluding exceptPacks. It stops at the first answer that is not
 * Undefined and draws a random still-locked skin from that pack. It then passes the result to
 * onAfterExtraditeSkin. Subclasses supply the strategy order, the exclusions and the hook.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.Common.Models.Skins.SkinExtradition
{
    public abstract class SkinExtradition
	{
		protected SkinExtradition() { }

		protected abstract List<PackExtradition> packExtraditions { get; }

        protected abstract List<SkinPackType> exceptPacks { get; }
    
        /// <summary>
        /// Returns SkinType.Undefined when no strategy yields a pack; the hook still runs with that
        /// value.
        /// </summary>
        public SkinType ExtraditeSkin()
        {
            var output = extraditeSkinPack();
            var skin = getRandomLockedSkin(output);
            onAfterExtraditeSkin(skin);
            return skin;
        }

        protected virtual void onAfterExtraditeSkin(SkinType skinType)
        {

        }

        private SkinPackType extraditeSkinPack()
        {
            // exceptPacks is read again for each strategy, so a subclass that builds it on every
            // get hands each strategy a fresh list.
            foreach (var packExtradition in this.packExtraditions)
            {
                var output = packExtradition.GetPack(this.exceptPacks);
                if (output != SkinPackType.Undefined)
                {
                    return output;
                }
            }
            return SkinPackType.Undefined;
        }

        /// <summary>
        /// A pack chosen by a strategy was reported locked, so it normally holds at least one
        /// locked skin. An empty result still falls back to SkinType.Undefined.
        /// </summary>
        private SkinType getRandomLockedSkin(SkinPackType packType)
        {
            if (packType == SkinPackType.Undefined)
            {
                return SkinType.Undefined;
            }
            List<SkinType> lockedSkins = new List<SkinType>();
            foreach (SkinType skinType in SkinTypeHelper.PacksContent[packType])
            {
                if (SkinHelper.IsSkinLocked(skinType))
                {
                    lockedSkins.Add(skinType);
                }
            }
            return (ListHelper.IsEmpty(lockedSkins)) ? SkinType.Undefined :  RandomHelper.GetRandomElement(lockedSkins);
		}
	}
}
