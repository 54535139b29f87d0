/*
 * Picks lines for the bonus game and ignores barrier, action, creep type and locked or priority
 * lines. It returns one line for a run of calls, then moves to the next line from a looping
 * shuffled set of 0, 2, 5, 7 and 9.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming;
using Assets.Scripts.Scenes.MainScene.Levels;

using System.Collections.Generic;

using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnLine
{
	public class BonusGameSpawnLines : ISpawnLines
	{
		private int lineIndex { get; set; }
		private int lineLength { get; set; }
		private ShufleLoopCollection<int> lineIndexShufle = new ShufleLoopCollection<int>(() => new List<int> { 0, 2, 5, 7, 9 });

		public BonusGameSpawnLines()
		{ ; }

		public int TakeLineIndex(BarierState barierState, CreepInteractType creepInteractType, ICollection<int> lockedLines, ICollection<int> priorityLines)
		{
			return takeLineIndex ();
		}

		public int TakeLineIndex(BarierState barierState, UserAction userAction, CreepType creepType, ICollection<int> lockedLines, ICollection<int> priorityLines)
		{
			return takeLineIndex ();
		}

		public void ReleaseLineIndex(int index)
		{
			; // Warning, not index not released!
		}

		/// <summary>
		/// Zeroing the run forces the next take to choose a fresh line; single releases do nothing.
		/// </summary>
		public void ReleaseAllLineIndexes()
		{
			lineLength = 0;
		}

		private int takeLineIndex()
		{
			if ( lineLength < 1 )
			{
				// Integer Random.Range excludes 10, so each run lasts 6 to 9 calls.
				lineLength = UnityEngine.Random.Range (6, 10);
				lineIndex = lineIndexShufle.TakeItem ();
			}

			lineLength--;

			return lineIndex;
		}
	}
}
