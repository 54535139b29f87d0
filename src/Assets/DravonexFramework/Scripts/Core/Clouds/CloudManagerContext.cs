using UnityEngine;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Clouds;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Interfaces;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Json;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Serializations;
using Assets.DravonexFramework.Scripts.Core.Settings;
using Assets.DravonexFramework.Scripts.Core.ServicesSpecific.BackendClasses.Variables;
using Assets.DravonexFramework.Scripts.Core.ServicesSpecific.BackendClasses;
using Assets.DravonexFramework.Scripts.Core.ServicesSpecific.BackendClasses.Users;
using DravonexFramework.DravonexSocialProxy;

namespace Assets.DravonexFramework.Scripts.Core.Clouds
{
	/// <summary>
	/// Empty marker type for cloud requests. It carries no data.
	/// </summary>
	public class CloudManagerContext : IRequestContext{}
}
