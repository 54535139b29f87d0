/*
 * Describes one wave of a level: the UserAction tied to it, its kind, and how many creeps of each
 * type to spawn. ToString renders that spawn table as text.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.MainScene.Creeps;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Levels
{
    public class Wave
    {
        /// <summary>
        /// Kind defaults to WaveKind.Creeps; the three-argument constructor sets any other kind.
        /// </summary>
        public Wave(UserAction userAction,Dictionary<Assets.Scripts.Scenes.MainScene.Creeps.CreepType, int> spawnObjects)
        {
            this.UserAction = userAction;
            SpawnObjects = spawnObjects;
            Kind = WaveKind.Creeps;
        }

		public Wave(UserAction userAction, WaveKind waveKind, Dictionary<CreepType, int> spawnObjects)
		{
			this.UserAction = userAction;
			SpawnObjects = spawnObjects;
			Kind = waveKind;
		}

		public UserAction UserAction { get; set; }
        /// <summary>
        /// Maps each creep type to the number to spawn. The constructors store the given dictionary
        /// reference itself.
        /// </summary>
        public Dictionary<Assets.Scripts.Scenes.MainScene.Creeps.CreepType, int> SpawnObjects { get; set; }
        public WaveKind Kind { get; set; }

        /// <summary>
        /// Joins entries as type[count] with ", " between them, in the dictionary's key enumeration
        /// order. For example, {A:3, B:1} gives "A[3], B[1]". An empty map gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string output = string.Empty;
			var types = this.SpawnObjects.Keys.ToList();
			for (int i = 0; i < types.Count; i++)
			{
				output += string.Format("{0}[{1}]{2}", types[i].ToString(), SpawnObjects[types[i]],
						 (i < types.Count - 1 ? ", " : string.Empty));
			}
            return output;
        }
    }
}
