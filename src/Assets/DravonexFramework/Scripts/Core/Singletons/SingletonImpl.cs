/*
 * Base component for prefab singletons, which receive their spawned root object through Init.
 */
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
	public abstract class SingletonImpl : MonoBehaviour
	{
		protected SingletonImpl() { }
		protected abstract void Init(GameObject root);
	}
}
