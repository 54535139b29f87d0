/*
 * Chooses spawn lines out of ten (0..9) by whether a creep should hit or pass the barrier. The
 * barrier side flips the meaning of even and odd lines. The player's expected action, together
 * with whether the creep is friendly or dangerous, decides hit or pass. Taken lines stay in
 * busyIndexes until released, so no two held creeps share a line. Caller priority lines are
 * preferred, then a shuffled bag rotates use across the lines.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming;
using Assets.Scripts.Scenes.MainScene.Levels;

using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnLine
{
	public class HeuristicSpawnLines : ISpawnLines
	{
		/// <summary>
		/// With the barrier Left, even lines are hit lines and odd lines pass; Right swaps them.
		/// </summary>
		public static readonly Dictionary<BarierState, Dictionary<CreepInteractType, List<int>>> LinesIndexes = new Dictionary<BarierState, Dictionary<CreepInteractType, List<int>>>
		{
			{
				BarierState.Left,
				new Dictionary<CreepInteractType, List<int>>
				{
					{ CreepInteractType.Hit,  new List<int> { 0, 2, 4, 6, 8 } },
					{ CreepInteractType.Pass, new List<int> { 1, 3, 5, 7, 9 } }
				}
			},
			{
				BarierState.Right,
				new Dictionary<CreepInteractType, List<int>>
				{
					{ CreepInteractType.Pass, new List<int> { 0, 2, 4, 6, 8 } },
					{ CreepInteractType.Hit,  new List<int> { 1, 3, 5, 7, 9 } }
				}
			}
		};

		private List<int> busyIndexes { get; set; }
		private List<int> shufleIndexes { get; set; }

		public HeuristicSpawnLines()
		{
			busyIndexes = new List<int>();
			shufleIndexes = new List<int> ();
		}

		public static List<int> GetLineIndexes(BarierState barierState, CreepInteractType creepInteractType)
		{
			// Undefined expands to both values, and the union keeps first-seen order: an Undefined
			// barrier with Hit gives 0, 2, 4, 6, 8, 1, 3, 5, 7, 9.
			List<BarierState> barierStates = BarierState.Undefined == barierState ?
				new List<BarierState> { BarierState.Left, BarierState.Right } : new List<BarierState> { barierState };

			List<CreepInteractType> creepInteractTypes = CreepInteractType.Undefined == creepInteractType ?
				new List<CreepInteractType>{ CreepInteractType.Hit, CreepInteractType.Pass } : new List<CreepInteractType>{ creepInteractType };

			List<int> linesIndexes = new List<int>();

			foreach (var currentBarierState in barierStates)
			{
				foreach (var currentCreepInteractType in creepInteractTypes)
				{
					List<int> lineIndexes = LinesIndexes[currentBarierState][currentCreepInteractType];
					
					foreach (var lineIndex in lineIndexes)
					{
						if (!linesIndexes.Contains(lineIndex))
						{
							linesIndexes.Add(lineIndex);
						}
					}
				}
			}

			return linesIndexes;
		}

		/// <summary>
		/// Friendly creeps must hit when the player does nothing and pass on a tap; dangerous
		/// creeps the reverse. Any other action or type gives Undefined.
		/// </summary>
		public static CreepInteractType GetCreepInteractType(UserAction userAction, CreepType creepType)
		{
			if (CreepTypeUtils.IsFriendlyCreepType(creepType))
			{
				if (UserAction.None == userAction) return CreepInteractType.Hit;
				if (UserAction.Tap == userAction)  return CreepInteractType.Pass;
			}
			else if (CreepTypeUtils.IsDangerousCreepType(creepType))
			{
				if (UserAction.None == userAction) return CreepInteractType.Pass;
				if (UserAction.Tap == userAction)  return CreepInteractType.Hit;
			}

			return CreepInteractType.Undefined;
		}

		public static CreepInteractType GetCreepInteractType(BarierState barierState, int lineIndex)
		{
			// barierState must be Left or Right; the table has no other keys, so the dictionary
			// indexer throws KeyNotFoundException.
			if (LinesIndexes[barierState][CreepInteractType.Hit].Contains(lineIndex))
				return CreepInteractType.Hit;

			if (LinesIndexes[barierState][CreepInteractType.Pass].Contains(lineIndex))
				return CreepInteractType.Pass;

			return CreepInteractType.Undefined;
		}

		public int TakeLineIndex(BarierState barierState, UserAction userAction, CreepType creepType, ICollection<int> lockedLines, ICollection<int> priorityLines)
		{
			CreepInteractType creepInteractType = GetCreepInteractType(userAction, creepType);

			if (CreepInteractType.Undefined == creepInteractType)
			{
				global::DravonexFramework.DebugController.LogError(string.Format("Warning! SpawnLines.TakeLineIndex(barierState={0}, userAction={1}, creepType={2}) - unsupported creep type kind", barierState.ToString(), userAction.ToString(), creepType.ToString()));
				return -1;
			}

			return TakeLineIndex(barierState, creepInteractType, lockedLines, priorityLines);
		}

		/// <summary>
		/// lockedLines must not be null, while priorityLines may be.
		/// </summary>
		public int TakeLineIndex(BarierState barierState, CreepInteractType creepInteractType, ICollection<int> lockedLines, ICollection<int> priorityLines)
		{
			List<int> linesIndexes = GetLineIndexes(barierState, creepInteractType);
			List<int> availableIndexes = new List<int>();

			// Убрать busy и locked
			foreach (var lineIndex in linesIndexes)
			{
				if (!busyIndexes.Contains(lineIndex) && !lockedLines.Contains(lineIndex))
				{
					availableIndexes.Add(lineIndex);
				}
			}

			// Причешем, что выбрать из доступных линий index
			if (null != priorityLines)
			{
				// The first free priority line in enumeration order wins and is marked busy
				// without touching the shuffle bag.
				foreach (var priorityLine in priorityLines)
				{
					if (availableIndexes.Contains(priorityLine))
					{
						busyIndexes.Add(priorityLine);

						return priorityLine;
					}
				}
			}

			// Выберим случайный из доступных
			int index = getShufleIndex(availableIndexes);

			// -1 means every candidate line is busy or locked; nothing is marked busy then.
			if (index != -1)
			{
				busyIndexes.Add(index);
			}
			else
			{
				global::DravonexFramework.DebugController.LogWarning (string.Format ("Warning! SpawnLines.TakeLineIndex(barierState={0}, creepInteractType={1}) - no free lines", barierState.ToString (), creepInteractType.ToString ()));
			}

			return index;
		}

		/// <summary>
		/// busyIndexes holds no duplicates, since only free lines are added, so one removal frees
		/// the line.
		/// </summary>
		public void ReleaseLineIndex(int index)
		{
			if (!busyIndexes.Contains(index))
			{
				return;
			}

			busyIndexes.Remove(index);
		}

		public void ReleaseAllLineIndexes()
		{
			busyIndexes.Clear();
		}

		/// <summary>
		/// A bag of 0..9 is shuffled when empty; the first bag entry that is available is returned
		/// and removed. Example: bag 7, 2, 4 with only 4 and 9 available returns 4 and leaves 7, 2.
		/// </summary>
		private int getShufleIndex(List<int> avalibleIndexes)
		{
			if (ListHelper.IsEmpty(avalibleIndexes))
			{
				return -1;
			}

			// Класссический shufle
			if (ListHelper.IsEmpty(shufleIndexes))
				shufleIndexes = RandomHelper.ShuffleList(new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 });

			int index = -1;

			foreach (var shufle in shufleIndexes)
			{
				if (avalibleIndexes.Contains(shufle))
				{
					index = shufle;
					break;
				}
			}

			// Выберим случайный из доступных
			if (index != -1)
			{
				shufleIndexes.Remove(index);
			}
			else
			{
				// When no remaining bag entry is available, a uniformly random available line is
				// used and the bag stays unchanged.
				index = avalibleIndexes[UnityEngine.Random.Range(0, avalibleIndexes.Count)];
			}

			return index;
		}
	}
}
