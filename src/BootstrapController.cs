using UnityEngine;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.IoC;
using System.Linq;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.AppResolutionProviders;

/// <summary>
/// BootstrapController sets up framework services once per run: logging, configuration, app
/// versions, a default resolution provider, executable plugins, the overlay controller and several
/// singletons. A static flag keeps a second instance's Awake from repeating the setup. Subclasses
/// change the steps through the virtual hooks, such as app version registration, substrate scenes,
/// config setup and allowed log contexts.
/// </summary>
public class BootstrapController : MonoBehaviour, DravonexFramework.ILogContext {
	/// <summary>
	/// Static, so it is shared by all instances and survives scene loads for the rest of the run.
	/// </summary>
	protected static bool wasStarted;
	public LogType LogLevel;

	protected virtual void Awake ()
	{
		// Outside debug builds the inspector value is overridden with Error before the logger is
		// registered with it.
		if (Debug.isDebugBuild == false) {
			LogLevel = LogType.Error;
		}

		if (wasStarted == false)
		{
			InitializeServices ();
			// Set only after setup returns, so if InitializeServices throws, the next Awake tries
			// again.
			wasStarted = true;
		}
	}

	protected virtual void Start ()
	{
	}

	protected virtual void OnApplicationQuit(){
	}

	protected virtual void InitializeServices ()
	{
		DravonexFramework.DebugController.RegisterLogger(LogLevel, new DravonexFramework.UnityDebugLogger());
		DravonexFramework.DebugController.SetAllowedLogContexts(GetAllowedLogContexts());
		DravonexFramework.DebugController.SetAllowedWarningContexts(GetAllowedWarningContexts());
		DravonexFramework.DebugController.SetAllowedErrorContexts(GetAllowedErrorContexts());
		
		//config
		DravonexFramework.DebugController.Log<BootstrapController>("Initialize Config");
		InitializeConfig();

		var appVersionsManager = new AppVersionManager();
		IoCContainer.Register<IAppVersionManager>(appVersionsManager);
		RegisterAppVersions(appVersionsManager);

		// A provider registered earlier, for example during InitializeConfig, is kept; the
		// landscape default is only a fallback.
		if(!IoCContainer.Contains<IAppResolutionProvider>())
			IoCContainer.Register<IAppResolutionProvider, DefaultLandscapeAppResolutionProvider>();

		// Plugins are started in configuration order; those that are not IExecutablePlugin are
		// skipped.
		foreach(var plugin in SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration.Plugins)
		{
			var executablePlugin = plugin as Assets.DravonexFramework.Scripts.Core.Plugins.IExecutablePlugin;
			if(null == executablePlugin)
			{
				continue;
			}
			
			executablePlugin.Start();
		}
		
		IoCContainer.Register<IOverlieController>(GetOverlieController());
		
		//init singletons
		DravonexFramework.DebugController.Log<BootstrapController>("SubsceneManager");
		// ToString is called only to force creation of the singleton at this point.
		Singleton<SubsceneManager>.Instance.ToString();
		
		DravonexFramework.DebugController.Log<BootstrapController>("SceneManager");
		Singleton<SceneManager>.Instance.RegisterSubstrateScenes(GetSubstrateScenes());
		
		DravonexFramework.DebugController.Log<BootstrapController>("ScreenshotMaker");
		Singleton<ScreenshotMaker>.Instance.ToString();
		
		//load atlasses
		Singleton<AtlasManager>.Instance.DoNothing();
	}

	protected virtual void RegisterAppVersions(AppVersionManager appVersionManager){}

	protected virtual IOverlieController GetOverlieController()
	{
		return PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance;
	}

	protected virtual string[] GetSubstrateScenes()
	{
		return new string[]{};
	}

	protected virtual void InitializeConfig()
	{
		ConfigInitializer initializer = new ConfigInitializer();
		initializer.Init();
	}

	/// <summary>
	/// Errors and warnings default to the same context list as ordinary logs unless a subclass
	/// overrides them.
	/// </summary>
	protected virtual List<System.Type> GetAllowedErrorContexts()
	{
		return this.GetAllowedLogContexts();
	}

	protected virtual List<System.Type> GetAllowedWarningContexts()
	{
		return this.GetAllowedLogContexts();
	}

	protected virtual List<System.Type> GetAllowedLogContexts()
	{
		// The default list holds only ILogContext, which BootstrapController itself implements.
		return new List<System.Type>() {
			typeof(DravonexFramework.ILogContext),
		};
	}
}
