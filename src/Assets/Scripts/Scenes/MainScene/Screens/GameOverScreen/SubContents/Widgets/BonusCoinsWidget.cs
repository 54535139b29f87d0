/*
 * Shows a trial-skin purchase bonus banner whose wording and backing color depend on how many
 * trial skins the current player has left. Refresh reads that count from the player, and the bonus
 * amount from the server game config, each time it runs.
 */
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents.Widgets
{
    public class BonusCoinsWidget : MonoBehaviour
    {
        [SerializeField]
        private UILabel message;

        [SerializeField]
        private UISprite substrate;

        [SerializeField]
        private Color substrateColor;

        [SerializeField]
        private Color lastChanseSubstrateColor;

        private string normalMessage
        {
            get
            {
                return string.Format("Buy now and get {0} coins bonus",
                    ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.
                                           GameConfig.TrialBonusCoinsAmount);
            }
        }
        private string lastChanseMessage
        {
            get
            {
                return string.Format("Last chanse! Buy now and get {0} coins bonus",
                    ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.
                                           GameConfig.TrialBonusCoinsAmount);
            }
        }

        public void Refresh()
        {
            int trialSkinRemain = Assets.DravonexFramework.Scripts.Core.Singletons.Singleton<CreepPlayerManager>.Instance.CurrentPlayer.TrialSkinRemain;

            // A count of exactly 1 picks the last-chance text and color, 2 or more picks the
            // normal ones, and 0 or below hides the banner. The text and color are still set
            // before the banner is hidden.
            message.text = (trialSkinRemain == 1) ? lastChanseMessage : normalMessage;
            substrate.color = (trialSkinRemain == 1) ? lastChanseSubstrateColor : substrateColor;
            gameObject.SetActive(trialSkinRemain > 0);
        }
    }
}
