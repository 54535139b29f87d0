/*
 * Starts the game in a fixed order. It binds the platform configuration factory, runs the base
 * service setup, then touches each game singleton's Instance so they are created in sequence:
 * game, sound registration and music, analytics, ads, app layout, social sign-in and variable
 * server. Last, it reports the application launch through the AOP advice, passing whether this is
 * the player's first session. Configuration comes from PixelCreepsConfigInitializer, and the
 * overlay controller is the prefab singleton CreepsOverlieSingleton.
 */
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.AOP;
using Assets.DravonexFramework.Scripts.Core.Analytics;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Configuration;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.CommonImpl.PlatformConfigurations;
using Assets.Scripts.CommonImpl.VarServers;
using UnityEngine;
using Assets.Scripts.Scenes;

public class CreepsBootstrapController : BootstrapController
{
    public CreepsSoundProvider AudioProvider;

    protected override void InitializeServices()
    {
        // The factory binding is made before base.InitializeServices runs, so it already exists
        // during that step.
        RegisterTypes();

        base.InitializeServices();
        
        // init game
        Singleton<Game>.Instance.TryNothing();

        AudioProvider.RegisterSounds();
        // The music audio prefab singleton is registered as IDravonexMusicAudio after the sounds
        // are registered.
        IoCContainer.Register<IDravonexMusicAudio>(PrefabSingleton<CreepsMusicAudio, CreepsMusicAudio.DpAudioSingletonPrefabPath>.Instance); 

        Singleton<AnalyticsManager>.Instance.TryNothing();        
        Singleton<CreepAdsManager>.Instance.TryNothing();
        // The base layout is 400 by 640.
        Singleton<App>.Instance.SetBaseLayout(new Vector2(400, 640));
        Singleton<CreepSocialManager>.Instance.Authorize(false);

        Singleton<CreepVarServerManager>.Instance.TryNothing();       

        // log app launch
        AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.ApplicationLaunch,
                                                             Singleton<CreepPlayerManager>.Instance.CurrentPlayer.FirstApplicationSession);
    }
    
    protected override void InitializeConfig()
    {
        ConfigInitializer configInitializer = new PixelCreepsConfigInitializer();
        configInitializer.Init();
    }

    protected override IOverlieController GetOverlieController()
    {
        return PrefabSingleton<CreepsOverlieSingleton, CreepsOverlieSingleton.OverlieSingletonPrefabPath>.Instance;
    }
   
    /// <summary>
    /// The method is static and public, so the same binding can be made without a bootstrap
    /// instance.
    /// </summary>
    public static void RegisterTypes()
    {
        IoCContainer.Register<IPlatformConfigurationFactory, CreepPlatformConfigurationRegistrator>();
    }
}
