/*
 * Counts a displayed number up from one value to another as a coroutine, updating the label and
 * playing a sound every few steps. Pacing for each range of values comes from a sequence of
 * IncrementContext entries. Each entry sets the step size, the sound and the delay until a later
 * entry takes over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.ConstantsContainers;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class IncrementHelper
	{
		public static IEnumerator Increment(IEnumerable<IncrementContext> socreIncrements, long from, long to, UILabel label)
		{
			return Increment(socreIncrements, from, to, str =>
			{
				label.text = str.ToString();
			});
		}

		/// <summary>
		/// Entries are read in order: current sets the step size, the sound and the delay, and next
		/// takes over once a shown value reaches its From. With from 1, to 10 and Amount 3, the
		/// label shows 3, 6, 9 and then 10, because the i &lt; to test fails at the end. At most
		/// one entry switch happens per shown value, and no wait follows the final value.
		/// </summary>
		public static IEnumerator Increment(IEnumerable<IncrementContext> socreIncrements, long from, long to, Action<long> labelChanger)
		{
			var incrementContextIterator = socreIncrements.GetEnumerator();
			incrementContextIterator.MoveNext();
			var current = incrementContextIterator.Current;
			var next = incrementContextIterator.MoveNext() ? incrementContextIterator.Current : null;
			
			for (long i = from, curIncrement = 0; i <= to; i++)
			{
				curIncrement++;
				
				if (current.Amount > curIncrement && i < to)
					continue;
				curIncrement = 0;
			
				labelChanger(i);
				UIAudioPlayer.Instance.PlaySound(current.SoundType);
				
				if (next != null)
				{
					if (i >= next.From)
					{
						current = next;
						next = incrementContextIterator.MoveNext() ? incrementContextIterator.Current : null;
					}
				}

				if (i >= to) continue;

				// если WaitTime - 0 или 1 значение => значит ждать нужно сколько обычно длятся фреймы. При этом метод будет корректно работать при паузе (глобальной и индивидуальной)
				if (current.WaitTime < ArgoTime.DeltaTime)
				{
					yield return null;
				}
				else
				{
					yield return new WaitForSeconds(current.WaitTime);
				}
			}
		}
	}

	[Serializable]
	public class IncrementContext
	{
		[ChooseFromRegisteredList(typeof(UISounds))]
		public string SoundType;
		/// <summary>
		/// The shown value at which this entry replaces the previous one.
		/// </summary>
		public int    From     = 1;
		/// <summary>
		/// The number of counted steps between label updates.
		/// </summary>
		public int    Amount   = 1;
		/// <summary>
		/// The delay in seconds after each update; a value below the frame delta waits a single
		/// frame instead.
		/// </summary>
		public float  WaitTime = 0.4f;
	}
}
