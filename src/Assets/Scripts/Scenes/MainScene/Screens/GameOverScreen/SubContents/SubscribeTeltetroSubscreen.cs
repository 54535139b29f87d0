/*
 * Game-over subscreen inviting the player to follow one of the Teltetro social pages for coins.
 * Show picks a random page type from the player's AvalibleTeltetroUrls and sets the action text.
 * The click removes that type from the list, adds the coins, opens the page address from
 * TeltetroUrlTypeDefenition and, once the app resumes, asks the controller to refresh the
 * subscreen. Removing the type from the list is what keeps the same page from paying twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.DravonexFramework.Scripts.Core.Events.Impl;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class SubscribeTeltetroSubscreen : GameOverSubscreen
    {
        [SerializeField]
        private GameOverScreenController gameOverScreenController;

        [SerializeField]
        private GatchaSubscreenWidget gatchaWidget;

        [SerializeField]
        private UILabel teltetroActionLabel;

        [SerializeField]
        private UILabel teltetroCoinsLabel;

        /// <summary>
        /// Button text for each page type; any type not in this map, Undefined included, makes Show
        /// use the fallback text instead.
        /// </summary>
        private readonly Dictionary<TeltetroUrlType, string> teltetroActionDescriptions = new Dictionary<TeltetroUrlType, string>()
        {
            {TeltetroUrlType.Facebook, "subscribe facebook \n and get" }, 
            {TeltetroUrlType.Instagram, "subscribe instagram \n and get" }, 
            {TeltetroUrlType.Twitter, "subscribe twitter \n and get" }, 
            {TeltetroUrlType.Vk, "subscribe vk \n and get" }
        };

        /// <summary>
        /// Chosen in Show; Undefined when the player has no pages left, and then the click does
        /// nothing.
        /// </summary>
        private TeltetroUrlType teltetroUrlType;

        public override GameOverSubscreenType SubscreenType
        {
            get
            {
                return GameOverSubscreenType.GatchaWithTeltetro;
            }
        }

        public void OnSubscribeTeltetroButtonClick()
        {
            Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;

            // A second click on the same page finds it already removed from the list and does
            // nothing.
            if (teltetroUrlType != TeltetroUrlType.Undefined && player.AvalibleTeltetroUrls.Contains(teltetroUrlType))
            {
                player.AvalibleTeltetroUrls.Remove(teltetroUrlType);
                player.AwardStorage.Coins += ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.
                    TeltetroCoinsAmount;
                Application.OpenURL(TeltetroUrlTypeDefenition.GetUrl(teltetroUrlType));

                // The refresh waits for an ArgoAppPauseEvent with Pause false, that is, until the
                // app is resumed after the page was opened.
                SyncScenario.Play(new SyncScenario(new ISyncScenarioItem[] {
                    new GlobalEventConditionWaiter<ArgoAppPauseEvent>(e => !e.Pause),
                    new ActionScenarioItem(() =>
                    {
                        gameOverScreenController.RefreshSubscreen();
                    })
                }));
            }
        }

        public override void Show()
        {
            // An empty list yields Undefined, which also selects the fallback label text below.
            teltetroUrlType = ListHelper.IsEmpty(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AvalibleTeltetroUrls) ?
                TeltetroUrlType.Undefined : RandomHelper.GetRandomElement(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AvalibleTeltetroUrls);
            teltetroActionLabel.text = teltetroActionDescriptions.ContainsKey(teltetroUrlType) ? 
                teltetroActionDescriptions[teltetroUrlType] : "inner error";
            teltetroCoinsLabel.text = string.Format("{0} coins", ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.
                TeltetroCoinsAmount);
            gatchaWidget.gameObject.SetActive(true);
            gameObject.SetActive(true);
            gatchaWidget.Refresh(true);
        }

        public override void Hide()
        {
            gatchaWidget.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
