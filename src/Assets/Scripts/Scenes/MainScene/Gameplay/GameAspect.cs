/*
 * Base for gameplay components that react to session lifecycle and creep events. Every hook is an
 * empty virtual, so subclasses override only what they need.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay
{
	public abstract class GameAspect : MonoBehaviour
	{
		public virtual void OnGameSessionReset()
		{
		}

		public virtual void OnGameSessionStart()
		{
		}

		public virtual void OnGameSessionRevive()
		{
		}

		public virtual void OnGameSessionStop()
		{
		}

		/// <summary>
		/// Because Update is declared here, Unity calls it each frame on every aspect.
		/// </summary>
		public virtual void Update()
		{
		}

		public virtual void OnCreepSpawn(Creep creep)
		{
		}

		public virtual void OnCreepPassed(Creep creep)
		{
		}

		public virtual void OnCreepsHit(List<Creep> allCreeps, List<Creep> friendlyCreeps, List<Creep> dangerousCreeps)
		{
		}
	}
}
