using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.CommonUI.Buttons.Base;
using UnityEngine;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка восстановления покупок.
    /// </summary>
    public class RestorePurchasesButton : SimpleButton
    {
        /// <summary>
        /// Событие после Start
        /// </summary>
        private void Start()
        {
            // This check runs in Start, so the billing provider must be ready by then.
            if (!BillingManager<CreepBillingManager>.Instance.BillingProvider.ManuallyRestorePurchasesSupport)
            {
                // Если провайдер не поддерживает ручное восстановление покупок, скрываем кнопку.

                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Событие при нажатии на кнопку.
        /// </summary>
        protected override void onClick()
        {
            // Restored products are expected to arrive through the billing manager's usual events.
            BillingManager<CreepBillingManager>.Instance.RestorePurchases();
        }
    }
}
