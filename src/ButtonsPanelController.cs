/*
 * Shows or hides a whole panel by calling the same method on every listed button and interstitial
 * and waiting on all the returned scenario items together. Both Hide and Show go through one
 * helper that builds a single operations array and hands it to SyncCode, which gives the caller
 * one Coroutine to yield on.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.UI.Widgets.Buttons;
using UnityEngine;

public class ButtonsPanelController : MonoBehaviour
{
    public List<StandardButtonWidget> Buttons;
    public List<OurGameInterstitalController> Interstitals;

    public Coroutine Hide()
    {
        return executeMethod(button => button.Hide());
    }

    public Coroutine Show()
    {
        return executeMethod(button => button.Show());
    }

    private Coroutine executeMethod(ButtonMethod method)
    {
        // Buttons fill the first slots and interstitials follow at an offset. For example, 3
        // buttons and 2 interstitials use indices 0–2 and 3–4.
        ISyncOperation[] op = new ISyncOperation[this.Buttons.Count + this.Interstitals.Count];
        for (int i = 0; i < this.Buttons.Count; i++)
        {
            op[i] = method(this.Buttons[i]);
        }

        for (int i = 0; i < this.Interstitals.Count; i++)
        {
            // An interstitial's Show returns null when it has no advertisements, so the array can
            // contain null entries.
            op[i + this.Buttons.Count] = method(this.Interstitals[i]);
        }

        return Singleton<SyncCode>.Instance.WaitOperations(op);
    }

    private delegate ISyncScenarioItem ButtonMethod(IButtonsPanelElement button);

    /// <summary>
    /// Contract shared by StandardButtonWidget and OurGameInterstitalController, letting the panel
    /// treat both kinds alike.
    /// </summary>
    public interface IButtonsPanelElement
    {
        ISyncScenarioItem Show();
        ISyncScenarioItem Hide();
    }
}
