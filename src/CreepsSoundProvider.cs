/*
 * Holds the gameplay and UI sound clips assigned on the component and registers each one with
 * UIAudioPlayer under the name of the matching SoundType member. The static PlaySound methods look
 * sounds up by those same enum names, so RegisterSounds must run before a name can be played. Both
 * static methods check the current player's Sound flag on every call and play nothing, returning
 * null, when it is off.
 */
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

public class CreepsSoundProvider : MonoBehaviour
{
	#region Clips
	/// <summary>
	/// Set on the component. A field left null is still registered, because RegisterSounds does not
	/// check it.
	/// </summary>
	public AudioClip BarierMoveEven = null;
	public AudioClip BarierMoveOdd = null;
	public AudioClip CreepHitCoin = null;
	public AudioClip CreepHitCoinBonus = null;
	public AudioClip CreepHitEvil = null;
	public AudioClip CreepHitChar = null;

	public AudioClip CreepPass = null;
	public AudioClip CreepPass2 = null;
	public AudioClip CreepPass3 = null;

	public AudioClip BossArrival = null;
	public AudioClip BossLazerAim = null;
	public AudioClip BossLazerShoot = null;
	public AudioClip BossExplode = null;

	public AudioClip BossMove = null;

	public AudioClip ButtonClick = null;
	public AudioClip CheckboxOn = null;
	public AudioClip CheckboxOff = null;
	public AudioClip Scroll = null;
	public AudioClip TimerTick = null;
	public AudioClip CoinTakeTick = null;

	public AudioClip GatchaPlay = null;
	public AudioClip GatchaTakeSkin = null;

	public AudioClip GameStart = null;
	public AudioClip GameOver = null;
	public AudioClip GameWin = null;

	public AudioClip DailyAwardTake = null;
	public AudioClip GamePauseOn = null;
	public AudioClip GamePauseOff = null;
	#endregion

	/// <summary>
	/// The key for each sound is SoundType.ToString(), which is the same key PlaySound builds. The
	/// float given to each SoundContext differs per sound, from 0.1 for CreepHitCoin up to 2.0 for
	/// CreepHitEvil.
	/// </summary>
	public void RegisterSounds()
	{
		UIAudioPlayer.Instance.RegisterSound(SoundType.BarierMoveEven.ToString(), new SoundContext(BarierMoveEven, 0.6f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.BarierMoveOdd.ToString(), new SoundContext(BarierMoveOdd, 0.6f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CreepHitCoin.ToString(), new SoundContext(CreepHitCoin, 0.1f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CreepHitCoinBonus.ToString(), new SoundContext(CreepHitCoinBonus, 0.2f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CreepHitEvil.ToString(), new SoundContext(CreepHitEvil, 2.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CreepHitChar.ToString(), new SoundContext(CreepHitChar, 0.5f));

		// The three pass variants are registered as separate keys; picking one is left to the
		// caller.
		UIAudioPlayer.Instance.RegisterSound(SoundType.CreepPass.ToString(), new SoundContext(CreepPass, 0.5f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CreepPass2.ToString(), new SoundContext(CreepPass2, 0.5f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CreepPass3.ToString(), new SoundContext(CreepPass3, 0.5f));

		UIAudioPlayer.Instance.RegisterSound(SoundType.BossArrival.ToString(), new SoundContext(BossArrival, 0.3f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.BossLazerAim.ToString(), new SoundContext(BossLazerAim, 0.3f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.BossLazerShoot.ToString(), new SoundContext(BossLazerShoot, 0.5f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.BossExplode.ToString(), new SoundContext(BossExplode, 0.25f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.BossMove.ToString(), new SoundContext(BossMove, 0.15f));

		UIAudioPlayer.Instance.RegisterSound(SoundType.ButtonClick.ToString(), new SoundContext(ButtonClick, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CheckboxOn.ToString(), new SoundContext(CheckboxOn, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CheckboxOff.ToString(), new SoundContext(CheckboxOff, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.Scroll.ToString(), new SoundContext(Scroll, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.TimerTick.ToString(), new SoundContext(TimerTick, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.CoinTakeTick.ToString(), new SoundContext(CoinTakeTick, 1.0f));

		UIAudioPlayer.Instance.RegisterSound(SoundType.GatchaPlay.ToString(), new SoundContext(GatchaPlay, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.GatchaTakeSkin.ToString(), new SoundContext(GatchaTakeSkin, 1.0f));

		UIAudioPlayer.Instance.RegisterSound(SoundType.GameStart.ToString(), new SoundContext(GameStart, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.GameOver.ToString(), new SoundContext(GameOver, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.GameWin.ToString(), new SoundContext(GameWin, 1.0f));

		UIAudioPlayer.Instance.RegisterSound(SoundType.DailyAwardTake.ToString(), new SoundContext(DailyAwardTake, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.GamePauseOn.ToString(), new SoundContext(GamePauseOn, 1.0f));
		UIAudioPlayer.Instance.RegisterSound(SoundType.GamePauseOff.ToString(), new SoundContext(GamePauseOff, 1.0f));
	}

	/// <summary>
	/// Returns the coroutine from UIAudioPlayer, or null when sound is off, so callers must handle
	/// null before using the result.
	/// </summary>
	public static Coroutine PlaySound(SoundType soundType)
	{
		return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Sound ? UIAudioPlayer.Instance.PlaySound(soundType.ToString()) : null;
	}

	/// <summary>
	/// Uses the same Sound gate; duration is passed to UIAudioPlayer unchanged.
	/// </summary>
	public static Coroutine PlaySoundLoop(SoundType soundType, float duration)
	{
		return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Sound ? UIAudioPlayer.Instance.PlaySoundLoop(soundType.ToString(), duration) : null;
	}
}
