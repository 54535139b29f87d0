/*
 * View variant that applies its context as a skin type on a barrier skin provider.
 */
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews
{
    public class SkinCreepView : CreepView
    {
        [SerializeField]
        private BarierSkinProvider skinProvider;

        public override CreepViewType ViewType
        {
            get
            {
                return CreepViewType.Skin;
            }
        }

        public override void Refresh(object context)
        {
            // The cast needs a boxed SkinType, so a null or differently typed context throws
            // instead of falling back.
            skinProvider.SkinType = (Assets.Scripts.Common.Skins.SkinType)context;
        }
    }
}
