/*
 * Session flag held in memory only, with no JSON mapping. Init clears it through Rest, and Rest
 * can be called again later to clear it, logging each time.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.Scripts.Common.Datas.NonRetentive
{
    public class GameSessionDataSingleton : Singleton<GameSessionDataSingleton>
    {
        public bool GameSetInterstitialShowed { get; set; }

        protected override void Init(GameObject root)
        {
            Rest();
        }

        public void Rest()
        {
            GameSetInterstitialShowed = false;
            DebugController.Log("#ads_i GameSessionDataSingleton.Rest(): GameSetInterstitialShowed = false");
        }
    }
}
