/*
 * CloudManagerContext is an empty IRequestContext implementation, used as a type that carries no
 * data.
 */
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Clouds;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;

namespace Assets.DravonexFramework.Scripts.Core.Clouds
{
	public class CloudManagerContext : IRequestContext{}
}
