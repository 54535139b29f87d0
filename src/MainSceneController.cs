/*
 * Declares the names of the main scene's subscene panels, an empty scene context, and the
 * controller that runs the main scene. The controller lists no external scenes or subscenes. When
 * the scene is ready, it initializes the screen managers, switches music to the menu track, and
 * normalizes the current player and applies their settings. Before the scene is shown, it hides
 * the gameplay object and opens the Home screen. The other lifecycle steps only yield once.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using UnityEngine;
public class MainSceneSubscenes
{
    public const string MainSceneTopPanel = "MainSceneTopPanel";
    public const string GameOverPanel = "GameOverPanel";
}

public class MainSceneContext
{
}

public class MainSceneController : SceneController<MainSceneContext>
{
    [SerializeField] private GameController gameController;
    [SerializeField] private ScreensManager screensManager;

    [SerializeField]
    private PopupScreensManager popupScreensManager;

    /// <summary>
    /// Applies the current player's settings again after the player changes.
    /// </summary>
    public void OnPlayerChange()
    {
        Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ApplySettings();
    }

    protected override List<string> getExternalScenes()
    {
        return new List<string>{
         };
    }

    protected override List<Subscene> getSubscenes()
    {
        return new List<Subscene>();
    }

    protected override List<string> getExternalSubscenes()
    {
        return new List<string>();
    }

    protected override MainSceneContext getSceneContext()
    {
        return new MainSceneContext();
    }

    public override string GetSceneName()
    {
        return "MainScene";
    }

    protected override IEnumerator onSceneReady(MainSceneContext context)
    {
        // These calls only read each Instance, and the returned strings are discarded.
        UIAudioPlayer.Instance.ToString();
        AudioController.Instance.ToString();
        
        this.screensManager.Initialize();
        this.popupScreensManager.Initialize();
        PrefabSingleton<CreepsMusicAudio, CreepsMusicAudio.DpAudioSingletonPrefabPath>.Instance.ChangeCurrentTrack("MenuTheme", 1f, 0.25f);

        Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Normolize();
        Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ApplySettings();

        yield return null;
    }

    protected override IEnumerator onBeforeSceneShow(MainSceneContext context)
    {
        // Gameplay stays inactive while the Home screen is up.
        this.gameController.gameObject.SetActive(false);
        this.screensManager.ShowScreen(ScreenType.Home);
        
        yield return null;
    }

    protected override IEnumerator onAfterSceneShow(MainSceneContext context)
    {
        yield return null;
    }

    protected override IEnumerator onBeforeSceneUnload(string newScenName)
    {
        yield return null;
    }
}
