/*
 * Shows a countdown to the end of a pack discount. Show sets the end time to the player's
 * StockDateTime plus the configured StockDuration, restores the buy button, hides the over message
 * and activates the object. Update redraws the label every half second and, once the end time
 * passes, swaps the buy button for the discount-over message. Hide only deactivates the object.
 */
using System;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent
{
    public class PurchasePackWidget : MonoBehaviour
    {
        [SerializeField] 
        private UILabel timerLabel;
        [SerializeField] 
        private GameObject discountOverMessage;
        [SerializeField] 
        private GameObject buyButton;

        /// <summary>
        /// Seconds left until the next label update; when it drops below zero, the update runs at
        /// once.
        /// </summary>
        private float timer;

        private DateTime targetTime;
        private SkinPackType packType;

        /// <summary>
        /// Open means the local x position is below 100.
        /// </summary>
        public bool IsOpen { get { return transform.localPosition.x < 100; } }

        public void Update()
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                // DateTime comparison ignores Kind, so StockDateTime is taken as a UTC time here.
                if (DateTime.UtcNow < targetTime)
                {
                    var delta = targetTime - DateTime.UtcNow;

                    // A remaining span of 1 day 2:03:04 reads "1 d 2 h 3 m 4 s".
                    timerLabel.text = String.Format("{0} d {1} h {2} m {3} s", delta.Days, delta.Hours, delta.Minutes, delta.Seconds);
                }
                else
                {
                    buyButton.SetActive(false);
                    discountOverMessage.SetActive(true);
                }
                // Throttles redraws to about twice per second.
                timer = 0.5f;
            }
        }

        public void Show(SkinPackType packType)
        {
            Player player = CreepPlayerManager.Instance.CurrentPlayer;
            GameConfig gameConfig = Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig;

            this.packType = packType;
            
            targetTime = player.StockDateTime + gameConfig.StockDuration; 
            discountOverMessage.SetActive(false);
            buyButton.SetActive(true);

            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);

        }
    }
}
