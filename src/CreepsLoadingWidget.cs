/*
 * Hides a scene change behind a still image. BeforeLoad captures the cameras into Screenshot at
 * the end of a frame and fades it in over 0.5 seconds. AfterLoad fades it out over 0.35 seconds,
 * hides it, clears the texture and unloads unused assets. BeforeUnload only drops the texture
 * reference.
 */
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween;
using UnityEngine;

public class CreepsLoadingWidget : MonoBehaviour, ILoadingWidget
{
    public UITexture Screenshot;

    private void Awake()
    {
        // The image starts hidden and is shown only by BeforeLoad.
        Screenshot.gameObject.SetActive(false);
    }

    public IEnumerator BeforeUnload()
    {
        Screenshot.mainTexture = null;
        yield break;
    }

    public IEnumerator BeforeLoad()
    {
        // Waiting for the end of the frame lets the capture include the fully rendered current
        // frame.
        yield return new WaitForEndOfFrame();

        Screenshot.mainTexture = Singleton<ScreenshotMaker>.Instance.GetCamerasScreenshot();
        // Alpha is set to zero before the object is activated, so the image does not appear at
        // full opacity before the fade starts.
        Screenshot.alpha = 0;
        Screenshot.gameObject.SetActive(true); 
        yield return Singleton<SyncCode>.Instance.WaitOperations(TweenPerformer.Instance.Fade(Screenshot.gameObject, 1.0f, 0.5f, 
                                                                                                    EaseType.Linear));
    }

    public IEnumerator AfterLoad()
    {
        yield return Singleton<SyncCode>.Instance.WaitOperations(TweenPerformer.Instance.Fade(Screenshot.gameObject, 0.0f, 0.35f, 
                                                                                                    EaseType.Linear));
        Screenshot.gameObject.SetActive(false);
        Screenshot.mainTexture = null;

        // This runs after mainTexture is set to null, so the screenshot texture is no longer
        // referenced here when unused assets are unloaded.
        Resources.UnloadUnusedAssets();
    }
}
