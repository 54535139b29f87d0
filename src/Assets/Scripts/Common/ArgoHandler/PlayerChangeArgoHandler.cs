/*
 * Fires the inherited listeners whenever CreepPlayerManager raises OnPlayerChanged, through an
 * ActionListener whose subscribe and unsubscribe actions run under the AWAKE_DESTROY subscription
 * model.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.EventsModels;
using Assets.DravonexFramework.Scripts.Core.Events.Impl;
using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.Scripts.Common.ArgoHandler
{
    public class PlayerChangeArgoHandler : AbstractArgoHandler
    {
        private void Awake()
        {
            gameObject.LoadSubscriptionModel(
                SubscriptionModel.AWAKE_DESTROY,
                new ActionListener(
                    () => { Singleton<CreepPlayerManager>.Instance.OnPlayerChanged += onPlayerChange; },
                    () =>
                    {
                        // Unity's bool conversion guards against a manager singleton already
                        // destroyed at teardown, so unsubscribing is skipped then.
                        if (Singleton<CreepPlayerManager>.Instance)
                        {
                            Singleton<CreepPlayerManager>.Instance.OnPlayerChanged -= onPlayerChange;
                        }
                    }));
        }

        /// <summary>
        /// The playerDataChanged flag is ignored; every change notifies the listeners.
        /// </summary>
        private void onPlayerChange(bool playerDataChanged)
        {
            invoke();
        }
    }
}
