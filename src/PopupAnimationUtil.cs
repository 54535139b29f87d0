/*
 * Static helpers animate a popup's fade and content panels in and out, and each returns a
 * Coroutine that a caller can yield on to wait for the animation to end. The standard show waits
 * on its parallel tweens through WaitOperations directly. The other helpers run several steps in
 * sequence, so they start a private IEnumerator on the SyncCode singleton. Show helpers activate
 * the popup before tweening, and hide helpers deactivate it only after their tweens finish. The
 * shadow variants also move and fade an extra object, and the non-shadow overloads pass null for
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

public class PopupAnimationUtil
{
	public static Coroutine ProcessStandartShowAnimation(GameObject popup, UIPanel fade, UIPanel content, Vector3? startContentScale = null, float? fadeDuration = null, float? scaleDuration = null)
	{
		return ProcessStandartShowAnimationWithShadow(popup, fade, content, null, startContentScale, fadeDuration, scaleDuration);
	}

	public static Coroutine ProcessStandartShowAnimationWithShadow(GameObject popup, UIPanel fade, UIPanel content, GameObject shadow, Vector3? startContentScale = null, float? fadeDuration = null, float? scaleDuration = null)
	{
		// Null arguments fall back to a 1.3 start scale and the BaseConstants durations, so the
		// content grows or shrinks from 130% to (1,1,1).
		startContentScale = startContentScale ?? new Vector3(1.3f, 1.3f, 1.3f);
		fadeDuration = fadeDuration ?? BaseConstants.DefaultPopupFadeAnimationDuration;
		scaleDuration = scaleDuration ?? BaseConstants.DefaultPopupContentAnimationDuration;

		// The backdrop appears at full alpha at once, and only the content fades in from 0.
		fade.alpha = 1;
		content.alpha = 0;

		popup.SetActive(true);

		if (null != shadow)
		{
			shadow.transform.localPosition = new Vector3(0, 0, 0);
		}

		// This is applied before the tweens are created, so the content starts at the enlarged
		// scale.
		content.transform.localScale = startContentScale.Value;

		// Alpha and scale run together, and the returned coroutine completes once both have
		// finished.
		return Singleton<SyncCode>.Instance.WaitOperations(
			AlphaTween.Play(content.gameObject, 1, fadeDuration.Value),
			ScaleTween.Play(content.gameObject, new Vector3(1, 1, 1), scaleDuration.Value)
		);
	}

	public static Coroutine ProcessStandartHideAnimation(GameObject popup, UIPanel fade, UIPanel content, Vector3? endContentScale = null, float? fadeDuration = null, float? scaleDuration = null)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(
			processStandartHideAnimationCoroutine(popup, fade, content, endContentScale, fadeDuration, scaleDuration)
		);
	}

	private static IEnumerator processStandartHideAnimationCoroutine(GameObject popup, UIPanel fade, UIPanel content, Vector3? endContentScale = null, float? fadeDuration = null, float? scaleDuration = null)
	{
		// Hide defaults are fixed at 0.1 seconds and do not use the BaseConstants values that show
		// uses.
		endContentScale = endContentScale ?? new Vector3(1.3f, 1.3f, 1.3f);
		fadeDuration = fadeDuration ?? 0.1f;
		scaleDuration = scaleDuration ?? 0.1f;

		// The backdrop fade, content fade and content scale all run in parallel, and deactivation
		// waits for all three.
		yield return Singleton<SyncCode>.Instance.WaitOperations(
			AlphaTween.Play(fade.gameObject, 0, fadeDuration.Value),
			AlphaTween.Play(content.gameObject, 0, fadeDuration.Value),
			ScaleTween.Play(content.gameObject, endContentScale.Value, scaleDuration.Value)
		);

		popup.SetActive(false);
	}

	public static Coroutine ProcessMoveUpHideAnimation(GameObject popup, UIPanel fade, UIPanel content, bool instantHideFade = false)
	{
		return ProcessMoveUpHideAnimationWithShadow(popup, fade, content, null, instantHideFade);
	}
	
	public static Coroutine ProcessMoveUpHideAnimationWithShadow(GameObject popup, UIPanel fade, UIPanel content, GameObject shadow, bool instantHideFade = false)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(
			processMoveUpHideAnimationCoroutineWithShadow(popup, fade, content, shadow, instantHideFade)
		);
	}

	private static IEnumerator processMoveUpHideAnimationCoroutineWithShadow(GameObject popup, UIPanel fade, UIPanel content, GameObject shadow, bool instantHideFade)
	{
		// The position is saved so it can be restored after the content has been flown off screen.
		var contentPos = content.transform.localPosition;

		// With a shadow, the content dips to y=-10 over 0.3s while the shadow nudges to y=5. Only
		// the content dip is awaited, and then the shadow flies to y=90 and fades without being
		// awaited.
		if (null != shadow)
		{
			MoveTween.Play(
				shadow.gameObject,
				new Vector3(0, 5, 0),
				0.2f,
				EaseType.ExpoIn, TweenSpace.Local
			);
			
			yield return Singleton<SyncCode>.Instance.WaitOperations(
				MoveTween.Play(
					new List<GameObject> { content.gameObject },
					new Vector3(0, -10, 0),
					0.3f,
					EaseType.ExpoIn, TweenSpace.Local
				)
			);
			
			MoveTween.Play(
				shadow.gameObject,
				new Vector3(0, 90, 0),
				0.2f,
				EaseType.ExpoIn, TweenSpace.Local
			);

			AlphaTween.Play(
				shadow.gameObject,
				0.0f,
				0.2f
			);
		}
		else
		{
			// Without a shadow, the same dip takes 0.4s.
			yield return Singleton<SyncCode>.Instance.WaitOperations(
				MoveTween.Play(
					content.gameObject,
					new Vector3(0, -10, 0),
					0.4f,
					EaseType.ExpoIn, TweenSpace.Local
				)
			);
		}


		// In the second phase the content moves to y=Screen.height, for example 1080 on a
		// 1080-pixel screen, while the backdrop fades to 0. instantHideFade cuts that fade from
		// 0.5s to 0.01s.
		yield return Singleton<SyncCode>.Instance.WaitOperations(
			AlphaTween.Play(
				fade.gameObject,
				0,
				instantHideFade ? 0.01f : 0.5f
			),
			MoveTween.Play(
				content.gameObject,
				new Vector3(0, (float)Screen.height, 0),
				0.4f,
				EaseType.ExpoIn, TweenSpace.Local
			)
		);

		popup.SetActive(false);

		// After deactivation the position is restored and the alpha zeroed, so a later show starts
		// from the original place with invisible content.
		content.transform.localPosition = contentPos;
		content.alpha = 0;
	}

	public static Coroutine processMoveDownShowAnimation(GameObject popup, UIPanel fade, UIPanel content, bool instantHideFade = false, bool processFade = true)
	{
		return processMoveDownShowAnimationWithShodow(popup, fade, content, null, instantHideFade, processFade);
	}

	public static Coroutine processMoveDownShowAnimationWithShodow(GameObject popup, UIPanel fade, UIPanel content, GameObject shadow, bool instantHideFade = false, bool processFade = true)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(
			processMoveDownShowAnimationCoroutineWithShodow(popup, fade, content, shadow, instantHideFade, processFade)
		);
	}

	private static IEnumerator processMoveDownShowAnimationCoroutineWithShodow(GameObject popup, UIPanel fade, UIPanel content, GameObject shadow, bool instantHideFade, bool processFade = true)
	{
		content.alpha = 0;

		// The shadow starts at y=90, where the move-up hide leaves it, and slides to the origin
		// over 0.2s. Its alpha snaps back to 1 in 0.01s.
		if (null != shadow)
		{
			shadow.transform.localPosition = new Vector3(0, 90, 0);
			
			MoveTween.Play(shadow.gameObject,
				new Vector3(0, 0, 0),
				0.2f,
				EaseType.ExpoOut, TweenSpace.Local
			);

			AlphaTween.Play(shadow, 1, 0.01f);
		}

		// With processFade false, the backdrop is hidden at once and is never tweened.
		if (!processFade)
		{
			fade.alpha = 0;
		}

		// The content starts above the visible area at full alpha, and the popup is activated
		// afterwards.
		content.transform.localPosition = new Vector3(0, (float)Screen.height, 0);
		content.alpha = 1;

		popup.SetActive(true);

		SimulateScenarioItem fadeTween = null;
		if (processFade)
		{
			// The backdrop fades to 0.85, not fully opaque, over 0.5s, or over 0.01s when
			// instantHideFade is set.
			fadeTween =     AlphaTween.Play(fade.gameObject, 0.85f, instantHideFade ? 0.01f : 0.5f);
		}
		
		// The content overshoots to y=-40 in 0.4s, then settles linearly to 0 in 0.1s, which gives
		// a small bounce.
		yield return Singleton<SyncCode>.Instance.WaitOperations(
			MoveTween.Play(
				content.gameObject,
				new Vector3(0, -40, 0),
				0.4f,
				EaseType.ExpoIn, TweenSpace.Local
			)
		);
		
		yield return Singleton<SyncCode>.Instance.WaitOperations(
			MoveTween.Play(
				content.gameObject,
				new Vector3(0, 0, 0),
				0.1f, EaseType.Linear, TweenSpace.Local
			)
		);
		
		// The fade was started before the moves and runs alongside them, so waiting on it last
		// ends the coroutine only after both are done.
		yield return Singleton<SyncCode>.Instance.WaitOperations(fadeTween);

	}
}
