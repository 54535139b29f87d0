/*
 * Holds the figures for one run: score, spawned and taken coins, the revive flag, timings and a
 * trial skin. Reset zeroes the counters, clears Revive and reloads DungeonDuration from the
 * current player's selected dungeon. Stars rates the run by the share of spawned coins that were
 * taken.
 */
using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.Scenes.MainScene
{
    public class GameSessionData
    {
        public GameSessionData()
        {
        }
        public int Score { get; set; }
        public int SubsessionScore { get; set; }

        public int SpawnCoins { get; set; }
        public int TakenCoins { get; set; }

        public bool Revive { get; set; }

        public float DungeonDuration { get; set; }
        public float NormalDuration { get; set; }
        public float BossDuration { get; set; }

        /// <summary>
        /// Only normal and boss time count here; DungeonDuration is not included.
        /// </summary>
        public float TotalDuration { get { return NormalDuration + BossDuration; } }
        /// <summary>
        /// Example: 20 of 25 coins gives 0.8, which is above 0.6 but not above 0.95, so 2 stars.
        /// With SpawnCoins at 0, float division gives NaN for 0/0, which fails both tests and
        /// yields 1, or infinity for a positive count, which yields 3.
        /// </summary>
        public int Stars
        {
            get
            {
                if ((float)TakenCoins / SpawnCoins > 0.95f)
                {
                    return 3;
                }
                if ((float)TakenCoins / SpawnCoins > 0.6f)
                {
                    return 2;
                }
                return 1;
            }
        }

        public SkinType TrialSkin { get; set; }
        public int TrialSkinTimer { get; set; }

        /// <summary>
        /// TrialSkin and TrialSkinTimer are not touched here and carry over between resets.
        /// </summary>
        public void Reset()
        {
            Score = 0;
            SubsessionScore = 0;
            SpawnCoins = 0;
            TakenCoins = 0;
            DungeonDuration = CreepPlayerManager.Instance.CurrentPlayer.SelectedDungeon.GetDungeonDuration();
            NormalDuration = 0;
            BossDuration = 0;
            Revive = false;
        }
    }
}
