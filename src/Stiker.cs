/*
 * Shows a sticker once its score threshold is reached. It tints the background with a supplied
 * color at zero alpha, activates itself and plays a scenario: scale and fade in with a random
 * sound, a press animation, scale and fade back out, then deactivate. isShowed blocks repeat
 * showings until Release resets it; Release also stops any running scenario and zeroes the alpha
 * of both visuals.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using UnityEngine;

public class Stiker : MonoBehaviour
{
    /// <summary>
    /// TryShow calls this only after both of its checks pass, so a caller's color source advances
    /// only for stickers that actually show.
    /// </summary>
    public delegate Color GetColorEventHandler();

    public int NeedScore;
    public UISprite BackgroundSprite;
    public UILabel Text;
    public List<SoundType> Sounds;
    
    private bool isShowed;
    private SyncScenario viewScenario;

    private List<GameObject> content; 

    public void TryShow(int currentScore, GetColorEventHandler colorGetter)
    {
        if (isShowed) return;
        if (currentScore < NeedScore) return;
        isShowed = true;

        // Alpha is forced to 0 so the fade-in always starts from fully transparent, whatever alpha
        // the supplied color has.
        var color = colorGetter();
        color.a = 0;
        BackgroundSprite.color = color;
        gameObject.SetActive(true);
        if (viewScenario != null)
        {
            viewScenario.Stop();
        }
        viewScenario = generateShowScenario();
        viewScenario.Play();
    }

    private SyncScenario generateShowScenario()
    {
        if (content == null)
        {
            content = new List<GameObject>(2);
            content.Add(BackgroundSprite.gameObject);
            content.Add(Text.gameObject);
        }
        // The exit scale is read from transform.localScale here, before the first step runs, so
        // the sticker shrinks back to the scale it had when TryShow was called.
        return new SyncScenario(new ISyncScenarioItem[] 
                {
                    new CompositeItem(new ISyncScenarioItem[] 
                    {
                        new TweenScaleToScenarioItem(gameObject, new Vector3(1f, 1f, 1f), 0.2f, EaseType.Linear),
                        new TweenFadeScenarioItem(content, 1f, 0.2f, EaseType.Linear),
                        new CoroutineScenarioItem(playSound())
                    }),
                    new CompositeItem(new ISyncScenarioItem[] 
                    {
                        new SyncScenario(AnimationsHelper.GetPressScenario(gameObject, new Vector3(1.2f, 0.9f, 1f), new Vector3(1, 1, 1)))
                    }),
                    new CompositeItem(new ISyncScenarioItem[] 
                    {
                        new TweenScaleToScenarioItem(gameObject, transform.localScale, 0.2f, EaseType.Linear),
                        new TweenFadeScenarioItem(content, 0f, 0.2f, EaseType.Linear)
                    }),
                    new ActionScenarioItem(()=>{gameObject.SetActive(false); })
                });
    }

    private IEnumerator playSound()
    {
        // An empty list plays nothing; otherwise one sound is picked at random and the coroutine
        // ends at once.
        if (Sounds.Count > 0)
        {
            CreepsSoundProvider.PlaySound(Sounds[UnityEngine.Random.Range(0, Sounds.Count)]);   
        }
        yield break;
    }

    public void Release()
    {
        isShowed = false;
        if (viewScenario != null)
        {
            viewScenario.Stop();
        }
        gameObject.SetActive(false);
        var color = Text.color;
        color.a = 0;
        Text.color = color;
        color = BackgroundSprite.color;
        color.a = 0;
        BackgroundSprite.color = color;
    }
}
