/*
 * Captures the screen into one reusable RGB24 texture whose size is fixed when the texture is
 * created. It can also give that texture to a UITexture after freeing memory and waiting for the
 * frame to finish rendering.
 */
using System;
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

public class ScreenshotMaker : Singleton<ScreenshotMaker>
{
    private Texture2D screenshot;

    protected ScreenshotMaker()
    {
    }

    protected override void Init(GameObject root)
    {
        UpdateScreenshotTexture();
    }

    public void UpdateScreenshotTexture()
    {
        // Sized to the screen at the time of the call. Call it again after the screen size
        // changes, so that the full-screen rect read by GetCamerasScreenshot matches the texture.
        screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        Resources.UnloadUnusedAssets();
    }

    public Texture2D GetCamerasScreenshot()
    {
        // Reads the current render target, so call it only after rendering has finished, as both
        // callers do after WaitForEndOfFrame. Every call overwrites and returns the same texture.
        screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenshot.Apply();
        
        return screenshot;
    }

    public IEnumerator SetCamerasScreenshot(UITexture targetTexture)
    {
        // The UITexture drops its texture before unused assets are unloaded and collection is
        // forced.
        targetTexture.mainTexture = null;
        yield return Resources.UnloadUnusedAssets();
        GC.Collect();
        yield return new WaitForEndOfFrame();
        _SetTexture(targetTexture, GetCamerasScreenshot());
    }

    private void _SetTexture(UITexture targetTexture, Texture2D source)
    {
        // Does nothing if either argument is null; otherwise the widget is sized to the full
        // screen.
        if (null != targetTexture && null != source)
        {
            targetTexture.mainTexture = source;
            targetTexture.width = Screen.width;
            targetTexture.height = Screen.height;
        }
    }
}
