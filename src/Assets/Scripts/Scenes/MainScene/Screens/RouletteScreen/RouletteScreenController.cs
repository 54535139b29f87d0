/*
 * Declares the roulette popup controller. It reports ScreenType.Roulette to the screen managers
 * and holds a timer value, a target time, an action scenario slot and a RouletteSpinableItem.
 */
using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.Scripts.Common.Models.Spins;
using Assets.Scripts.Common.Models.Spins.Impl;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using UnityEngine;
using ListHelper = Assets.PriteLor.Scripts.Core.Helpers.ListHelper;

namespace Assets.Scripts.Scenes.MainScene.Screens.RouletteScreen
{
    public class RouletteScreenController : ScreenController
    {
        private float timer;
        private DateTime targetTime;

        private SyncScenario actionScenario;

        public override ScreenType ScreenType
        {
            get { return ScreenType.Roulette; }
        }

        /// <summary>
        /// Each controller instance creates its own RouletteSpinableItem when it is constructed,
        /// exposed only as the SpinableItem type.
        /// </summary>
        private SpinableItem rouletteSpinableItem = new RouletteSpinableItem();
    }
}
