/*
 * Builds a randomized sequence of waves, one per spawn timing item, and hands them out one at a
 * time. Reset stores the settings. generateWaves then gives each wave a user action and a kind:
 * plain creeps, or an invertor start or end marker. It spreads coins next and finally fills the
 * remaining creep waves with balls. Coins must come first, because spreadBalls only fills creep
 * waves whose spawn dictionary is still empty, so a wave gets coins or balls, never both. TakeWave
 * pops the front wave and advances the wave counter shown in the game UI along with
 * TotalWavesProp.
 */
using DravonexFramework;

using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming;
using Assets.Scripts.Scenes.MainScene.Levels;

using System.Collections.Generic;

using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnLevels
{
	public class HeuristicSpawnLevels : ISpawnLevels
	{
		private SpawnLevelsSettings settings;
		private int                 waveIndex;

		private List<SpawnTimingItem> timingItems = new List<SpawnTimingItem>();
		private List<Wave> waves = new List<Wave>();
		/// <summary>
		/// Refill pools for the amount helpers; Reset does not clear them, so a partly used pool
		/// carries over into the next generation.
		/// </summary>
		private List<int> coinsAmountShufle = new List<int> ();
		private List<int> ballsStartAmountShufle = new List<int> ();
		private List<int> ballsMidAmountShufle = new List<int> ();
		private List<int> ballsEndAmountShufle = new List<int> ();

		public HeuristicSpawnLevels()
		{ }

		public int WaveIndex
		{
			get
			{ return waveIndex; }

			set
			{
				waveIndex = value;
				// One-based label against the timing item count: right after Reset with 12 items
				// it reads "1 / 12".
				GameController.Instance.LocalWaves.text = string.Format ("{0} / {1}", waveIndex + 1, timingItems.Count);
			}
		}

		public void Reset(List<SpawnTimingItem> timingItems, SpawnLevelsSettings settings)
		{
			this.settings = settings;

			// With null items only the total wave count is zeroed; the previous timingItems and
			// waves stay in place.
			if (timingItems == null)
                GameController.Instance.TotalWavesProp = 0;
			else
			{
				this.timingItems = timingItems;
				waves = generateWaves(timingItems);
			}

			WaveIndex = 0;
		}

		public Wave TakeWave()
		{
			Wave wave = null;

			// Returns null once the list is used up, yet WaveIndex and TotalWavesProp still
			// advance.
			if (!ListHelper.IsEmpty(waves))
			{
				wave = waves[0];
				waves.RemoveAt (0);
			}

			WaveIndex++;

			GameController.Instance.TotalWavesProp++;

			return wave;
		}

		private List<Wave> generateWaves(List<SpawnTimingItem> timingItems)
		{
			List<UserAction>        userActions = generateUserActions (timingItems.Count, 0.2f);
			List<WaveKind>          waveKinds   = generateWaveKinds (timingItems.Count, invertMaxCount: 3);
			List<Wave>              waves       = new List<Wave> ();
			for (int i = 0; i < timingItems.Count; i++)
			{
				waves.Add(new Wave(userActions[i], waveKinds[i], new Dictionary<CreepType, int> ()));
			}

			// Coins
			spreadCoins (waves, timingItems);

			// Balls
			spreadBalls (waves, timingItems, /* FastCreepsCount */ 5);

			return waves;
		}

		private List<UserAction> generateUserActions(int size, float noneProcent)
		{
			List<UserAction>        userActions = new List<UserAction> ();

			noneProcent = noneProcent < 0f ?
				0f : noneProcent > 1f ?
					1f : noneProcent;
			// The share is clamped to 0..1 and truncated: 12 waves at 0.2 allow (int)2.4 = 2 None
			// actions.
			int noneCount = (int)(size * noneProcent);
			for (int i = 0, noneIndex = 0; i < size; i++)
			{   
				// None needs room under the cap and a Tap just before it (or the first wave), so
				// two None actions never follow each other; Random.Range(1, 100) yields 1..99, so
				// an eligible wave becomes None with chance 49/99.
				bool USER_ACTION_NONE_AVIABLE = ( noneIndex < noneCount ) && ( i == 0 || userActions[i-1] == UserAction.Tap );
				UserAction nextUserAction = ( USER_ACTION_NONE_AVIABLE ) ?
					( UnityEngine.Random.Range(1, 100) < 50 ) ? UserAction.None : UserAction.Tap
					: UserAction.Tap;

				if (nextUserAction == UserAction.None)
					noneIndex++;

				userActions.Add (nextUserAction);
			}

			return userActions;
		}

		private List<WaveKind> generateWaveKinds(int size, int invertMaxCount)
		{
			List<WaveKind>          waveKinds   = new List<WaveKind> ();
			for (int i = 0; i < size; i++)
			{
				waveKinds.Add (WaveKind.Creeps);
			}

			// Invertor wave
			if ( settings.InvertorsEnable )
			{
				int invertWaveMaxCount = 3;
				int waveMaxCount = 5;
				int waveStartOffset = 3;

				// Integer Random.Range excludes its upper bound, so this local, not the waveIndex
				// field, always starts at 3.
				int waveIndex = UnityEngine.Random.Range (waveStartOffset, waveStartOffset + 1);

				// Пока не выйдем за размер
				int invertWaveIndex = 1;
				for (;waveIndex < size;)
				{
					if ( invertWaveIndex > invertMaxCount )
					{
						break;
					}

					// waveCount 1..3 sets where the end marker goes; waveDelta, 3 or 4, is the gap
					// after it before the next start.
					int waveCount = UnityEngine.Random.Range (1, invertWaveMaxCount + 1);
					int waveDelta = UnityEngine.Random.Range (waveStartOffset, waveMaxCount);

					// Не выйдем за размер при финальной волне
					if (waveIndex + waveCount + waveDelta + 1 >= size)
					{
						// Stops when the segment and its gap would reach the last wave. Example:
						// size 12, start 3, waveCount 2, waveDelta 3 gives 3+2+3+1 = 9 < 12, so
						// waves 3 and 5 are marked, and the next try at 8 breaks on any draw.
						break;
					}

					waveKinds [waveIndex] = WaveKind.InvertorStart;
					waveKinds [waveIndex + waveCount] = WaveKind.InvertorEnd;

					waveIndex += (waveCount + waveDelta);

					invertWaveIndex++;
				}
			}

			return waveKinds;
		}

		private void spreadCoins(List<Wave> waves, List<SpawnTimingItem> timingItems)
		{
			string dailyCurrentWord = CreepPlayerManager.Instance.CurrentPlayer.DailyCurrentWord;

			// Linear spread
			List<int> indexes = new List<int>();

			// Candidates start at wave 2 or 3 and stop before the first paywall item; only plain
			// creep waves qualify.
			for (int i = UnityEngine.Random.Range(2, 4); i < waves.Count; i++)
			{
				if (timingItems[i].Paywall)
					break;

				if (waves [i].Kind == WaveKind.Creeps)
					indexes.Add (i);
			}

			List<int> finalIndexes = new List<int> ();

			int extractedIndex = -1;

			foreach (int index in indexes)
			{
				bool paywall = timingItems [index].Paywall;

				int distance = UnityEngine.Random.Range(UnityEngine.Random.Range(1, 100) < 50 ? 2 : 3, 5);

				// Greedy thinning with a gap drawn per candidate (2..4 or 3..4): a candidate is
				// kept only when it lies at least that far past the last kept one.
				if (ListHelper.IsEmpty (finalIndexes) || (index - finalIndexes[finalIndexes.Count - 1]) >= distance)
				{
					finalIndexes.Add (index);

					if (!paywall)
						extractedIndex = index;
				}
			}

			// The last kept wave, plus the first when the player has a daily word, gets one fast
			// coin instead of a normal batch; with a single kept wave both entries name it, which
			// the indexer assignment tolerates.
			List<int> idexesToRemove = !ListHelper.IsEmpty (dailyCurrentWord) && !ListHelper.IsEmpty (finalIndexes) ?
				new List<int> { finalIndexes [0], extractedIndex } : new List<int> { extractedIndex };

			foreach (var indexToRemove in idexesToRemove) 
			{
				if (ListHelper.IsValidIndex (waves, indexToRemove))
				{
					waves[indexToRemove].SpawnObjects[CreepType.CoinFast] = 1;

					// Remove injected coins
					finalIndexes.Remove (indexToRemove);
				}
			}

			// Add random coins amount
			foreach (var waveIndex in finalIndexes)
			{
				int coinsAmount = getCoinsAmount ();

				waves [waveIndex].SpawnObjects.Add (CreepType.CoinNormal, coinsAmount);
			}
		}

		private int getCoinsAmount()
		{
			// Когда вероятности равны, эффект эквивалентен равномерному распределению
			if (ListHelper.IsEmpty (coinsAmountShufle))
				coinsAmountShufle = new List<int> { 2, 3, 3, 4 };

			// The pool is rebuilt as 2, 3, 3, 4 whenever empty, so 3 is the most likely amount.
			int coinsAmount = RandomHelper.TakeRandomElement (coinsAmountShufle);

			return coinsAmount;
		}

		private void spreadBalls(List<Wave> waves, List<SpawnTimingItem> timingItems, int fastCreepsCount)
		{
			List<int> creepIndexes = new List<int> ();

			for (int i = 0; i < waves.Count; i++)
			{
				if (waves[i].Kind == WaveKind.Creeps && ListHelper.IsEmpty(waves[i].SpawnObjects))
				{
					waves [i].SpawnObjects.Add (CreepType.CreepNormal, getBallsAmount (i, timingItems [i].Paywall));

					// Добавляем быструю
					if (i > 2 && waves [i].SpawnObjects [CreepType.CreepNormal] > 2)
					{
						// Fast-creep candidates come after wave 2 and hold at least 3 normal
						// creeps, so swapping one for a fast creep below leaves at least 2 and
						// keeps the total.
						creepIndexes.Add (i);
					}
				}
			}

			// Выбрать
			List<int> fastCreepIndexes = RandomHelper.GetRandomUniqueSequence (creepIndexes, fastCreepsCount);

			foreach (int index in fastCreepIndexes)
			{
				waves [index].SpawnObjects [CreepType.CreepNormal] -= 1; // Уменьшить обычную
				waves [index].SpawnObjects.Add (CreepType.CreepFast, 1); // Добавить быструю
			}
		}

		private int getBallsAmount(int waveIndex, bool paywall)
		{
			// Классика не спрашивать сложность следующей волнами начала
			if (ListHelper.IsEmpty(ballsStartAmountShufle))
				 ballsStartAmountShufle = new List<int> { 1, 2, 2 };

			// Классика волна игры
			if (ListHelper.IsEmpty(ballsMidAmountShufle))
				ballsMidAmountShufle = new List<int> { 2, 3, 3 };

			// Классика волна перед оплатой
			if (ListHelper.IsEmpty(ballsEndAmountShufle))
				ballsEndAmountShufle = new List<int> { 3, 3, 4 };

			int ballsAmount = 1;

			// Waves 0 and 1 draw from 1, 2, 2; later waves draw from 3, 3, 4 in the paywall
			// stretch, else from 2, 3, 3.
			if ( waveIndex < 2 )
			{
				ballsAmount = RandomHelper.TakeRandomElement(ballsStartAmountShufle);
			}
			else
			{
				ballsAmount = paywall ? RandomHelper.TakeRandomElement(ballsEndAmountShufle) : RandomHelper.TakeRandomElement(ballsMidAmountShufle);
			}

			return ballsAmount;
		}

		private string formatWavesString(List<Wave> waves)
		{
			// Debug summary such as "Creep3, Coin2, InvertStart": invertor kinds win, then any
			// coin count, else the ball count.
			List<string> wavesString = new List<string> ();

			foreach (Wave wave in waves)
			{
				int coins = 0;

				if (wave.SpawnObjects.ContainsKey (CreepType.CoinNormal))
					coins += wave.SpawnObjects [CreepType.CoinNormal];

				if (wave.SpawnObjects.ContainsKey (CreepType.CoinFast))
					coins += wave.SpawnObjects [CreepType.CoinFast];

				if (wave.SpawnObjects.ContainsKey (CreepType.CoinSlow))
					coins += wave.SpawnObjects [CreepType.CoinSlow];

				int balls = 0;

				if (wave.SpawnObjects.ContainsKey (CreepType.CreepNormal))
					balls += wave.SpawnObjects [CreepType.CreepNormal];

				if (wave.SpawnObjects.ContainsKey (CreepType.CreepFast))
					balls += wave.SpawnObjects [CreepType.CreepFast];

				if (wave.SpawnObjects.ContainsKey (CreepType.CreepSlow))
					balls += wave.SpawnObjects [CreepType.CreepSlow];

				if (wave.Kind == WaveKind.InvertorStart)
					wavesString.Add ( "InvertStart" );
				else if (wave.Kind == WaveKind.InvertorEnd)
					wavesString.Add ( "InvertEnd" );
				else if (coins > 0)
					wavesString.Add ("Coin" + coins);
				else
					wavesString.Add ("Creep" + balls);
			}

			return ListHelper.ToString (", ", wavesString);
		}
	}
}
