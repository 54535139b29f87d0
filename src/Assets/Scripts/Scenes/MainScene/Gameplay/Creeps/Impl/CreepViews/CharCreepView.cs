/*
 * View variant that shows its context as text on a label. string.Format turns a null context into
 * an empty string and any other object into its ToString result.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews
{
    public class CharCreepView : CreepView
    {
        public override CreepViewType ViewType
        {
            get
            {
                return CreepViewType.Char;
            }
        }

        [SerializeField]
        private UILabel charLabel;

        public override void Refresh(object context)
        {
            charLabel.text = string.Format("{0}", context);
        }
    }
}
