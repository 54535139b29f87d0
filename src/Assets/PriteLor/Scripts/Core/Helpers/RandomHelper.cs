/*
 * Random-selection utilities built on UnityEngine.Random: shuffling, drawing distinct items or
 * ints, picking a value outside excluded sets, and picking or removing a list element. Element
 * picks go through GetRandomElementIndex, which uses weighted selection when the element type
 * implements IChanceProvider and a uniform index otherwise. Weighted selection is done by
 * GetRandomChanceIndex, which RandomStructHelper also uses to pick dictionary keys by their float
 * weights. Failures come back as -1, null or default, mostly with a logged error.
 */
using System.Collections.Generic;
using System.Linq;
using DravonexFramework;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Helpers;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class RandomHelper
	{
		public static List<T> ShuffleList<T>(this List<T> list)
		{
			var result = new List<T>(list.Count);
			ShuffleList(list, ref result);
			return result;
		}

		/// <summary>
		/// The source is copied and each step moves a random item from the copy into destination,
		/// so the source keeps its order and destination ends with the same items in random order.
		/// </summary>
		public static void ShuffleList<T>(List<T> source, ref List<T> destination)
		{
			var items = new List<T>(source);
			destination.Clear();
			for (var i = 0; i < source.Count; i++)
			{
				var index = Random.Range(0, items.Count);
				destination.Add(items[index]);
				items.RemoveAt(index);
			}
		}

		public static List<T> GetRandomUniqueSequence<T>(List<T> items, int count)
		{
			var randomIndexes = GetRandomUniqueSequence(0, items.Count, count);
			var results = new List<T>();
			foreach (var randomIndex in randomIndexes)
			{
				results.Add(items[randomIndex]);
			}
			return results;
		}

		/// <summary>
		/// Draws without replacement from [min, max): asking for 5 with min 0 and max 3 stops after
		/// 3 values, and max &lt;= min gives an empty list.
		/// </summary>
		public static List<int> GetRandomUniqueSequence(int min, int max, int count)
		{
			var rawRange = new List<int>();
			for (var i = min; i < max; i++)
			{
				rawRange.Add(i);
			}

			var results = new List<int>();
			for (var i = 0; i < count; i++)
			{
				if (ListHelper.IsEmpty(rawRange)) break; // break if random values are over
				var randomIndex = Random.Range(0, rawRange.Count);
				results.Add(rawRange[randomIndex]);
				rawRange.RemoveAt(randomIndex);
			}
			
			return results;
		}

		/// <summary>
		/// Builds the full range [min, max) and removes every excluded value; with min 0, max 5 and
		/// exclusions {1, 3} the result is one of 0, 2 or 4, and -1 is returned with an error when
		/// nothing remains.
		/// </summary>
		public static int GetRandomRangeExcept(int min, int max, params List<int>[] exceptValuesCollections)
		{
			var availableValues = new List<int>();
			for (var i = min; i < max; i++)
			{
				availableValues.Add(i);
			}
			foreach (var exceptCollection in exceptValuesCollections)
			{
				foreach (var exceptValue in exceptCollection)
				{
					if (availableValues.Contains(exceptValue)) availableValues.Remove(exceptValue);
				}
			}
			if (availableValues.Count < 1)
			{
				DebugController.LogError("Error! RandomHelper.GetRandomRangeExcept() - no available random values.");
				return -1;
			}
			var randomIndex = Random.Range(0, availableValues.Count);
			return availableValues[randomIndex];
		}

		public static T TakeRandomElement<T>(this IList<T> list)
		{
			var index = GetRandomElementIndex(list);
			if (index > -1)
			{
				var result = list[index];
				list.RemoveAt(index);
				return result;
			}
			return default(T);
		}

		public static T GetRandomElement<T>(IList<T> list)
		{
			var index = GetRandomElementIndex(list);
			return index > -1 ? list[index] : default(T);
		}

		public static int GetRandomElementIndex<T>(IList<T> list)
		{
			var result = -1;
			// The test is on the type argument T, so a list whose T does not implement
			// IChanceProvider is picked uniformly; an empty weighted list logs an error and gives
			// -1.
			if (typeof(IChanceProvider).IsAssignableFrom(typeof(T)))
			{
				var chances = new List<float>();
				foreach (var element in list) chances.Add(((IChanceProvider) element).Chance);
				result = GetRandomChanceIndex(chances);
			}
			else if (list.Count > 0)
			{
				result = UnityEngine.Random.Range(0, list.Count);
			}
			return result;
		}

		public static int GetRandomChanceIndex(IList<float> chances)
		{
			if (chances == null || chances.Count < 1)
			{
				DebugController.LogError("Error! RandomHelper.GetRandomIndex() - empty argument");
				return -1;
			}
			var chancesSum = 0f;
			var chanceBoundariesX = new List<float>();
			foreach (var chance in chances)
			{
				// Each entry's interval starts at the running sum: chances 1 and 3 give boundaries
				// 0 and 1 with a sum of 4, so index 1 is chosen when the random value falls in [1,
				// 4), about three times in four.
				chanceBoundariesX.Add(chancesSum);
				chancesSum += chance;
			}

			var randomX = UnityEngine.Random.Range(0, chancesSum);
			for (var i = 0; i < chanceBoundariesX.Count; i++)
			{
				if (chanceBoundariesX[i] <= randomX && randomX < (i == chanceBoundariesX.Count - 1 ? chancesSum : chanceBoundariesX[i + 1]))
				{
					return i;
				}
			}
			return -1;
		}
	}

	public class RandomStructHelper<T> where T : struct
	{
        public RandomStructHelper()
        {
        }

		public static T ? GetRandomKey(Dictionary<T, float> chancesDictionary)
		{
			if (chancesDictionary == null)
			{
				DebugController.LogError("Error! RandomHelper.GetRandomChanceIndex() - empty argument");
				return null;
			}
			var allKeys = chancesDictionary.Keys.ToList();
			var chances = new List<float>();
			foreach (var key in allKeys)
			{
				chances.Add(chancesDictionary[key]);
			}
			var keyIndex = RandomHelper.GetRandomChanceIndex(chances);
			return keyIndex != -1 ? allKeys[keyIndex] : (T?)null;
		}

		public static T? GetRandomKey(Dictionary<T, float> chancesDictionary, List<T> keys)
		{
			// Every entry of keys must exist in chancesDictionary, or the indexer throws; only the
			// given keys take part in the draw.
			if (chancesDictionary == null || keys == null || chancesDictionary.Count < 1 || keys.Count < 1)
			{
				DebugController.LogError("Error! RandomHelper.GetRandomChanceIndex() - empty argument");
				return null;
			}
			if (chancesDictionary.Count < keys.Count)
			{
				DebugController.LogError("Error! RandomHelper.GetRandomChanceIndex() - chancesDictionary.Count < keys.Count");
				return null;
			}
			var chances = new List<float>();
			foreach (var key in keys)
			{
				chances.Add(chancesDictionary[key]);
			}
			var keyIndex = RandomHelper.GetRandomChanceIndex(chances);
			return keyIndex != -1 ? (T?)keys[keyIndex] : null;
		}
	}
}
