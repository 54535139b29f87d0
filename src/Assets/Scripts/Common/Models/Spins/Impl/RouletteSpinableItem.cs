/*
 * Supplies the roulette variant of the skin spin and mirrors the gatcha one, but is bound to the
 * current player's Roulette record and the roulette cost settings. SpinableItem's spin logic reads
 * and writes the queued outcomes, spent coins and win flag through these overrides, so roulette
 * and gatcha progress advance separately on the same player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.ServerVarSingletones;

namespace Assets.Scripts.Common.Models.Spins.Impl {
    public class RouletteSpinableItem : SpinableItem {
        public RouletteSpinableItem() { }

        private CommonImpl.Players.Player player {
            get {
                return Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            }
        }

        public override int SpinCost {
            get {
                return GameConfigSingleton.Instance.GameConfig.RouletteSpinCost;
            }
        }

        public override int SkinCost {
            get {
                float k = GameConfigSingleton.Instance.GameConfig.RouletteSkinCost.GetValue(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.UnlockedSkins.Count);
                // With a spin cost of 100 and a factor of 2.555, the product 255.5 is truncated by
                // the cast to 255, so any fractional part is always dropped rather than rounded.
                return (int)(SpinCost * k);
            }
        }

        protected override List<bool> spins {
            get {
                return player.Roulette.SkinSpins;
            }
            set {
                player.Roulette.SkinSpins = value;
            }
        }

        public override int SpendCoins {
            get {
                return player.Roulette.SpendCoins;
            }
            protected set {
                player.Roulette.SpendCoins = value;
            }
        }

        public override bool Win {
            get {
                return player.Roulette.Win;
            }
            protected set {
                player.Roulette.Win = value;
            }
        }
    }
}
