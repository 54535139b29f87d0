/*
 * Runs a skin spin whose outcomes come from a shuffled queue holding one win and enough losses to
 * cover the skin price. Every spin adds its net cost to a running spend, and once that spend
 * reaches the skin cost the skin is granted and a new cycle starts. Subclasses decide where the
 * queue, spend and win flag are stored and what each spin and skin costs.
 */
using System;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;

namespace Assets.Scripts.Common.Models.Spins {
    public abstract class SpinableItem {
        protected event Action onWin;
        protected virtual List<bool> spins { get; set; }
        public virtual int SpendCoins { get; protected set; }
        public virtual bool Win { get; protected set; }

        // Cost
        public abstract int SpinCost { get; }
        public abstract int SkinCost { get; }
        // Cost

        protected SpinableItem() { }

        public bool Spin(int failCoins) {
            if (spins == null || spins.IsEmpty()) {
                // After a win, only a single loss is queued, so no second win can come before the
                // spend reaches the skin cost and resets the cycle.
                spins = Win ? new List<bool> { false } : generateSpins();
            }

            bool spin = spins.Dequeue();
            processSpin(spin, spin ? 0 : failCoins);

            return spin;
        }

        private void processSpin(bool spin, int awardCoins) {
            // A loss refunds failCoins: with a spin cost of 100 and failCoins 30 the spend grows
            // by 70, while a win adds the full 100.
            int spinCost = SpinCost - awardCoins;
            SpendCoins += spinCost;

            if (SpendCoins >= SkinCost) {
                if (!Win && onWin != null) {
                    onWin();
                }

                SpendCoins -= SkinCost;
                Win = false;
                spins = generateSpins();

                global::DravonexFramework.DebugController.LogError(string.Format("Result: {0} => SpendCoins = {1}, SkinCost = {2}, SpinCost = {3}, spins = [{4}]  - COMLITE", spin, SpendCoins, SkinCost, SpinCost, (spins == null ? "null" : ListHelper.ToString(", ", spins)) + "]"));
            }
            else {
                if (spin && !Win) {
                    if (onWin != null) {
                        onWin();
                    }

                    Win = true;
                }

                global::DravonexFramework.DebugController.LogError(string.Format("Result: {0} => SpendCoins = {1}, SkinCost = {2}, SpinCost = {3}, spins = [{4}]", spin, SpendCoins, SkinCost, SpinCost, (spins == null ? "null" : ListHelper.ToString(", ", spins)) + "]"));
            }
        }

        private List<bool> generateSpins() {
            // A skin cost of 250 and a spin cost of 100 give two outcomes, one win and one loss; a
            // skin cost not above the spin cost gives the win alone. SpinCost must be above zero
            // whenever SkinCost exceeds it.
            int count = SkinCost > SpinCost ? SkinCost / SpinCost : 1;
            List<bool> spinables = new List<bool> { true };

            for (int i = 1; i < count; i++) {
                spinables.Add(false);
            }

            return spinables.ShuffleList();
        }
    }
}
