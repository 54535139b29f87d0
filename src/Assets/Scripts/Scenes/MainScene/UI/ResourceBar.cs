/*
 * Shows score, subsession score and coins on labels, and animates the coin count when a
 * ResourceUpdateEvent arrives. Start writes the current player's coins to both coin labels and
 * subscribes the handler. The handler counts from the number the first coin label shows up to the
 * player's coins and writes each step to both labels.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.EventsModels;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;


namespace Assets.Scripts.Scenes.MainScene.UI
{
    /// <summary>
    /// This event carries no data; receivers read the current player themselves.
    /// </summary>
    public class ResourceUpdateEvent : GlobalGameEvent {}

    public class ResourceBar : MonoBehaviour
    {
        [SerializeField] private UILabel scoreLabel;
        [SerializeField] private UILabel subsessionScoreLabel;
        [SerializeField] private UILabel coinsLabel;
        [SerializeField] private UILabel coinsLabel2;

        private SyncScenario animScenario; 

        public long Score
        {
            set { scoreLabel.text = string.Format("{0}", value); }
        }

        public long SubsessionScore
        {
            set { subsessionScoreLabel.text = string.Format("{0}", value); }
        }

        public long Coins
        {
            set
            {
                var text = string.Format("{0}", value);
                coinsLabel.text = text;
                coinsLabel2.text = text;
            }
        }

        private void Start()
        {
            var text = string.Format("{0}", CreepPlayerManager.Instance.CurrentPlayer.Coins);
            coinsLabel.text = text;
            coinsLabel2.text = text;
            StandardEventsModels.LoadSubscriptionModel(gameObject, SubscriptionModel.AWAKE_DESTROY, new IGameEventListener[]
            {
                new GlobalGameEventListener<ResourceUpdateEvent>(onResourceUpdateEvent)
            });
        }

        private void onResourceUpdateEvent(ResourceUpdateEvent e)
        {
            var player = CreepPlayerManager.Instance.CurrentPlayer;

            // The previous counting scenario is passed back in and replaced in the field. The
            // count starts from the label text, so an event that arrives mid-count continues from
            // the number already on screen.
            animScenario = SyncCode.RunScenarioInstance(animScenario, () =>
            {
                // Convert.ToInt32 needs the label to hold integer text and both values to fit in
                // an int, or it throws. The tick sound is played inside the callback, so tickSound
                // keeps its None default.
                return NumberTransform.GenerateTransformScenario(text =>
                {
                    coinsLabel.text = text;
                    coinsLabel2.text = text;
                    CreepsSoundProvider.PlaySound(SoundType.CoinTakeTick);
                },
                    Convert.ToInt32(coinsLabel.text), Convert.ToInt32(player.Coins), deltaTime: 0.05f);
            });
        }
    }
}
