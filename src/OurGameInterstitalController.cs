/*
 * Interstitial advertisement panel that takes part in ButtonsPanelController's show and hide. Show
 * waits WaitBeforeShow and then loads the next fixed advertisement's texture. It fits the click
 * collider to the texture, places the close cross beside it and fades the content in. Hide and the
 * close button fade it out and deactivate it. The close button also blocks UI input during the
 * fade. The current field carries the shown advertisement from show to OnClick.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.PriteLor.Scripts.Core.ServerAssets.Updaters.Ads;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

public class OurGameInterstitalController : MonoBehaviour, ButtonsPanelController.IButtonsPanelElement
{
    public AdsUpdater AdsUpdater;
    public UIRect Content;
    public UITexture Texture;
    public BoxCollider ClickCollider;
    public GameObject Cross;
    public float WaitBeforeShow;
    
    private Advertisement current;
    private Vector3 startCrossPosition;
    private float halfCossWith;


    private void Awake()
    {
        // Content starts hidden, and only show activates it.
        Content.gameObject.SetActive(false);
        startCrossPosition = Cross.transform.localPosition;
        // Half the cross collider's width, used to place the cross just outside the texture's
        // right edge.
        halfCossWith = Cross.GetComponent<BoxCollider>().size.x/2;
    }

    private ISyncScenarioItem show()
    {
        // The scenario is started here and also returned, so callers can wait on it.
        return new SyncScenario(new TimeWaiterScenarioItem(WaitBeforeShow),
            new ActionScenarioItem(() =>
            {
                // Alpha is zeroed before activation so the content does not flash at full opacity
                // before the fade.
                Content.alpha = 0;
                Content.gameObject.SetActive(true);
                current = AdsUpdater.FixatedAdvertisements.GetNext();
                Texture.mainTexture = current.Texture;
                Texture.MakePixelPerfect();
                // Collider size matches the pixel-perfect texture. Its centre is raised by half
                // the height, so it spans from the texture's origin upward.
                ClickCollider.size = new Vector3(Texture.width, Texture.height, 1);
                ClickCollider.center = new Vector3(0f, Texture.height/2f, 0f);
                // Example: texture x 0 and width 200 with a half cross width of 15 puts the cross
                // at x 115; Y and Z keep their starting values.
                Cross.transform.localPosition = new Vector3(Texture.transform.localPosition.x + Texture.width/2f + halfCossWith, startCrossPosition.y, startCrossPosition.z);
            }), new AlphaTween(Content, 1, .3f)).PlayAndReturnSelf();
    }

    /// <summary>
    /// Fades out over 0.3 seconds, then deactivates so the collider stops taking clicks.
    /// </summary>
    private ISyncScenarioItem close()
    {
        return new SyncScenario(new AlphaTween(Content, 0, .3f),
            new ActionScenarioItem(() =>
            { 
                Content.gameObject.SetActive(false);
            })).PlayAndReturnSelf();
    }

    private IEnumerator closeCoroutine()
    {
        // Input stays blocked until the fade and deactivation finish.
        Singleton<InteractiveUIManager>.Instance.BlockUI();
        yield return this.WaitOperations(close());
        Singleton<InteractiveUIManager>.Instance.UnblockUI();
    }
    
    public ISyncScenarioItem Show()
    {
        // Returns null when there is no updater or no fixed advertisements, which leaves the
        // content hidden.
        return AdsUpdater == null || AdsUpdater.FixatedAdvertisements.Count == 0 ? null : show();
    }

    public ISyncScenarioItem Hide()
    {
        return close();
    }

    public void OnClick()
    {
        // Opens the advertisement chosen by the last show; it is null until show has run once.
        current.OpenPath();
    }

    public void OnClose()
    {
        StartCoroutine(closeCoroutine());
    }
}
