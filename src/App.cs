/*
 * Singleton that sets a 60 fps target on Init and enables running in the background in Awake. It
 * also holds a base design resolution, 960x640 unless SetBaseLayout changes it, together with
 * static layout values derived from the current screen aspect ratio. updateLayout fills
 * LayoutRatio, BaseLayoutRatio, LayoutW and LayoutH, and runs only from SetBaseLayout or the J
 * key. Until then those statics stay 0, and the static Convert helpers read them.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

public class App : Singleton<App> 
{
    /// <summary>
    /// Base width divided by base height, set by updateLayout.
    /// </summary>
    public static float BaseLayoutRatio;
    
    private static float baseLayoutW = 960f;
    private static float baseLayoutH = 640f;

    public static float LayoutRatio;
    public static float LayoutW;
    public static float LayoutH;

    private UIRoot uiRoot;

    protected App()
    {
    }

    public static float BaseLayoutH
    {
        get { return baseLayoutH; }
        private set { baseLayoutH = value; }
    }

    public static float BaseLayoutW
    {
        get { return baseLayoutW; }
        private set { baseLayoutW = value; }
    }

    protected override void Init(GameObject root)
    {
        Application.targetFrameRate = 60;
    }

    private void Awake()
    {
        Application.runInBackground = true;
    }

    public void SetBaseLayout(Vector2 layout)
    {
        BaseLayoutW = layout.x;
        BaseLayoutH = layout.y;
        updateLayout();
    }

    /// <summary>
    /// Logs the message, runs a collection, unloads unused assets, then runs a second collection
    /// after the unload.
    /// </summary>
    public void iOSMemoryWarningReceiver(string msg)
    {
        DravonexFramework.DebugController.LogError(msg);
        GC.Collect();
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    private void Start()
    {

    }

    private void Update()
    {
        // Escape quits the application; J recomputes the layout statics.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.GetKeyDown(KeyCode.J))
        { 
            updateLayout();
        }
    }

    private void updateLayout()
    {
        // Example: on a 1136x640 screen LayoutRatio is 1.775 and BaseLayoutRatio is 1.5, so
        // LayoutW = 960/1.5*1.775 = 1136 and LayoutH ≈ 757.3.
        LayoutRatio = (float) Screen.width/Screen.height;
        BaseLayoutRatio = baseLayoutW/baseLayoutH;
        LayoutW = baseLayoutW/BaseLayoutRatio*LayoutRatio;
        LayoutH = baseLayoutH/BaseLayoutRatio*LayoutRatio;
    }

    public static float ConvertToLayoutW(float wValue)
    {
        // Scales by the screen aspect relative to the base aspect; ConvertToLayoutH uses the same
        // factor.
        return wValue/BaseLayoutRatio*LayoutRatio;
    }

    public static float ConvertToLayoutH(float hValue)
    {
        return hValue/BaseLayoutRatio*LayoutRatio;
    }

    public static float ConvertX(float x)
    {
        // Scales by base height over the logical screen height; for example, a 1536-pixel-high
        // screen counts as retina, giving 768, so ConvertX(100) ≈ 83.3.
        return x*(baseLayoutH/GetScreenHeight());
    }

    public static float ConvertY(float x)
    {
        // Uses the width ratio, base width over the logical screen width.
        return x*(BaseLayoutW/GetScreenWidth());
    }

    public static float ConvertScale(float x)
    {
        return x*(GetScreenHeight()/baseLayoutH);
    }

    // Выдает ширину, с учетом текущего соотношения экрана так, чтобы скролы позиицонировались правильно
    public static float GetScaledScreenWidth()
    {
        // Only screens narrower than the base aspect are scaled down; for example, 4:3 against 1.5
        // gives a factor of about 0.889.
        var ratio = LayoutRatio < BaseLayoutRatio ? LayoutRatio/BaseLayoutRatio : 1f;
        return Screen.width*ratio;
    }

    public static bool IsRetina()
    {
        // Retina is decided only by a pixel height above 720.
        return Screen.height > 720;
    }

    public static bool IsTablet()
    {
        // An aspect of exactly 1.5 does not count as a tablet.
        return Screen.width/(float) Screen.height < 1.5;
    }

    public static bool IsHD()
    {
        return IsRetina();
    }

    public static int GetScreenWidth()
    {
        return IsRetina() ? Screen.width/2 : Screen.width;
    }

    public static int GetScreenHeight()
    {
        return IsRetina() ? Screen.height/2 : Screen.height;
    }

    public static int GetTestSize(int value)
    {
        // Result is value times base aspect over screen aspect, truncated; for example, 100 on a
        // 1.775 screen gives 84.
        var ratio = baseLayoutW/baseLayoutH/(Screen.width/(float) Screen.height);
        value = (int) (value*ratio);
        return value;
    }

    public static int GetActualSize(int value)
    {
        return value;
    }

    public static float GetPixelSizeAdjustment()
    {
        // Base layout units per screen pixel of height.
        return baseLayoutH / Screen.height;
    }
}
