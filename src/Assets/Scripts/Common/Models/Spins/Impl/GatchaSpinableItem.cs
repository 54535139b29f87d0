/*
 * Supplies the gatcha variant of the skin spin. The shared spin logic in SpinableItem reads and
 * writes its queued outcomes, spent coins and win flag on the current player's Gatcha record, so
 * this object holds none of that progress itself. Spin cost comes straight from the game config.
 * Skin cost scales the spin cost by a factor the config picks from how many skins the player has
 * unlocked.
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
    public class GatchaSpinableItem : SpinableItem {
        public GatchaSpinableItem() { }

        /// <summary>
        /// The player is fetched from the player manager on every access, so a change of current
        /// player redirects all of the state below.
        /// </summary>
        private CommonImpl.Players.Player player {
            get {
                return Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            }
        }

        public override int SpinCost {
            get {
                return GameConfigSingleton.Instance.GameConfig.GatchaSpinCost;
            }
        }

        public override int SkinCost {
            get {
                float k = GameConfigSingleton.Instance.GameConfig.GatchaSkinCost.GetValue(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.UnlockedSkins.Count);
                return (int) (SpinCost * k);
            }
        }

        protected override List<bool> spins {
            get {
                return player.Gatcha.SkinSpins;
            }
            set {
                player.Gatcha.SkinSpins = value;
            }
        }

        public override int SpendCoins {
            get {
                return player.Gatcha.SpendCoins;
            }
            protected set {
                player.Gatcha.SpendCoins = value;
            }
        }

        public override bool Win {
            get {
                return player.Gatcha.Win;
            }
            protected set {
                player.Gatcha.Win = value;
            }
        }
    }
}
