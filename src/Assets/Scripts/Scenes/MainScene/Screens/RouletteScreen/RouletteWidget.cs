/*
 * Runs a roulette wheel of eight sectors taken from a pool. Init lays out seven prize sectors from
 * the items set at 45° steps, plus an eighth main sector whose prize depends on the player's
 * roulette skin; RefreshSkin redoes only that eighth sector. StartSpin runs a looping highlight
 * around the ring until StopSpin replaces it with a slowing pass that ends on the target sector
 * and passes that sector's item to the callback. Both share animScenario and currentSector, and
 * SpinMode lets StopSpin act only after StartSpin.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.Roulette;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.RouletteScreen
{
    public class RouletteWidget : MonoBehaviour
    {
        [SerializeField]
        private RouletteSectorWidgetPull segmentsPull;

        /// <summary>
        /// Sectors in ring order: index k sits at k * 45°, and index 7 is the main sector.
        /// </summary>
        private List<RouletteSectorWidget> segemts = new List<RouletteSectorWidget>();

        private RouletteItemsSet rouletteItemsSet;
        private SyncScenario animScenario;
        /// <summary>
        /// Last sector highlighted during the free spin; StopSpin starts its pass from here, so the
        /// highlight carries on from where it was.
        /// </summary>
        private int currentSector;

        public bool SpinMode
        {
            get;
            protected set;
        }

        /// <summary>
        /// True while the free spin or the stopping pass is still running.
        /// </summary>
        public bool Busy
        {
            get { return this.animScenario != null && !this.animScenario.IsComplete(); }
        }

        /// <summary>
        /// Requires rouletteItemsSet.Items to hold at least seven entries, and only the first seven
        /// are used. Each call appends eight more sectors to the list.
        /// </summary>
        public void Init(RouletteItemsSet rouletteItemsSet)
        {
            this.rouletteItemsSet = rouletteItemsSet;

            var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            var gameConfig = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig;

            this.segmentsPull.Init();

            for (int i = 0; i < 7; i++)
            {
                var item = this.segmentsPull.TakeSlot();
                // Sectors 0 to 6 get 0°, 45° and so on up to 270°, and the main sector below gets
                // 315°.
                item.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, i * 45));
                item.RouletteItem = rouletteItemsSet.Items[i];
                this.segemts.Add(item);
            }

            var mainItem = this.segmentsPull.TakeSlot();
            mainItem.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 45 * 7));
            // With the Default skin the main sector offers coins equal to the spin cost; with any
            // other skin it offers one skin.
            mainItem.RouletteItem = player.ActualRouletteSkin == SkinType.Default
                ? new RouletteItem(RouletteItemType.Coins, gameConfig.RouletteSpinCost, 0f)
                : new RouletteItem(RouletteItemType.Skins, 1, 0f);
            this.segemts.Add(mainItem);
        }

        public void RefreshSkin()
        {
            // Before Init the list has no main sector at index 7, so there is nothing to refresh.
            if (this.segemts.Count > 7)
            {
                var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
                var gameConfig = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig;

                var skinType = player.ActualRouletteSkin;
                var spinCost = gameConfig.RouletteSpinCost;

                this.segemts[7].RouletteItem = skinType == SkinType.Default
                    ? new RouletteItem(RouletteItemType.Coins, spinCost, 0f)
                    : new RouletteItem(RouletteItemType.Skins, 1, 0f);
            }
        }

        public void StartSpin()
        {
            if (!this.SpinMode)
            {
                this.SpinMode = true;

                // Flashes each sector in order with a 0.02 s gap, recording the lit index in
                // currentSector.
                this.animScenario = SyncCode.RunScenarioInstance(this.animScenario, () =>
                {
                    var items = new List<ISyncScenarioItem>();

                    for (int i = 0; i < this.segemts.Count; i++)
                    {
                        // Copies the loop variable so each closure keeps its own index.
                        int index = i;
                        items.Add(new ActionScenarioItem(() => 
                        {
                            this.segemts[index].AnimateSelect(0.05f, 0.05f, 0.005f);
                            currentSector = index;
                        }));

                        items.Add(new TimeWaiterScenarioItem(0.02f));
                    }

                    // The last step stops and replays this same scenario, so the highlight loops
                    // until StopSpin replaces animScenario.
                    items.Add(new ActionScenarioItem(() =>
                    {
                        this.animScenario.Stop();
                        this.animScenario.Play();
                    }));
                    
                    return new SyncScenario(items);
                });
            }
        }

        /// <summary>
        /// targetSector is an index into the ring (0 to 7), and callback must be non-null once the
        /// target is reached.
        /// </summary>
        public void StopSpin(int targetSector, Action<RouletteItem> callback)
        {
            if (this.SpinMode)
            {
                this.SpinMode = false;

                this.animScenario = SyncCode.RunScenarioInstance(this.animScenario, () =>
                {
                    const int stopStep = 50;

                    var items = new List<ISyncScenarioItem>();

                    // With 8 sectors a stop needs j > 16. Starting from currentSector 3 with
                    // target 2, the stop comes at j = 18 (18 % 8 = 2). The loop ends at j = 49, so
                    // a target that never matches gets no Select and no callback.
                    for (var j = currentSector; j < stopStep; j++)
                    {
                        int i = j % this.segemts.Count;

                        var d = j;

                        // at least two full turns before stopping on the target
                        if (d > this.segemts.Count * 2f && i == targetSector)
                        {
                            // The chosen sector is tinted and left selected, and the callback runs
                            // as a separate step after that.
                            items.Add(new ActionScenarioItem(() => { this.segemts[i].Select(0.05f, 0.05f, 0.005f); }));
                            items.Add(new ActionScenarioItem(() => { callback.Invoke(this.segemts[i].RouletteItem); }));
                            break;
                        }

                        items.Add(new ActionScenarioItem(() => { this.segemts[i].AnimateSelect(0.05f, 0.05f, 0.005f); }));
                        // The gap grows with j to slow the wheel: j = 3 waits 0.055 s, and j = 17
                        // waits 0.195 s.
                        items.Add(new TimeWaiterScenarioItem(0.025f + 0.005f * j * 2f));
                    }

                    return new SyncScenario(items);
                });
            }
        }
    }
}
