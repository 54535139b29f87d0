/*
 * Draws a two-part progress bar: a fall segment that fills first, then a boss segment that starts
 * where the fall segment ends, plus a splice object that slides to the boundary between them. Init
 * must run before Refresh, because it fixes the phase durations and both segment widths from the
 * background width. Refresh maps elapsed time onto those widths, and Clear empties the bar.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameScreen
{
    public class GameProgressWidget : MonoBehaviour
    {
        [SerializeField]
        private UISprite background;

        [SerializeField]
        private UISprite fallForeground;

        [SerializeField]
        private UISprite bossForeground;

        [SerializeField]
        private GameObject splice;

        /// <summary>
        /// These are the phase lengths after Init moves 1.8 seconds from the boss phase into the
        /// fall phase.
        /// </summary>
        private float fallDuration;
        private float bossDuration;
        private float showBossDuration;
        private float totalDuration;

        private SyncScenario spliceScenario  = null;
        private SyncScenario bossForgroundScenario  = null;

        private int fallForgroundSize;
        private int bossForgroundSize;

        public void Init(float _fallDuration, float _bossDuration, float _showBossDuration)
        {
            fallDuration = _fallDuration + 1.8f;
            bossDuration = _bossDuration - 1.8f;
            showBossDuration = _showBossDuration;

            totalDuration = fallDuration + bossDuration;

            // With fall 10, boss 20 and show 3, fallDuration is 11.8, bossDuration is 18.2 and the
            // total is 30. The factors are then 14.8/30 and 15.2/30, so the show-boss share moves
            // into the fall segment and the two factors still sum to 1.
            float fallForegroundSizeFactor = NormalizeHelper.NormalizeMinMaxValue((fallDuration + showBossDuration)/totalDuration, 0f, 1f);
            float bossForegroundSizeFactor = NormalizeHelper.NormalizeMinMaxValue((bossDuration - showBossDuration)/totalDuration, 0f, 1f);

            // On a 600-pixel background this gives 296 and 304. Truncation to int can leave the
            // sum one pixel short of the background.
            fallForgroundSize = (int)(background.width * fallForegroundSizeFactor);
            bossForgroundSize = (int)(background.width * bossForegroundSizeFactor);

            fallForeground.transform.localPosition = new Vector3(0f, 0f, 0f);
            fallForeground.width = 0;
            fallForeground.gameObject.SetActive(true);

            // The boss reset goes through the same scenario slot as the boss fade-in in Refresh.
            // It places the boss segment at x = fallForgroundSize, so the segment begins where the
            // fall segment ends.
            bossForgroundScenario = SyncScenario.Play(bossForgroundScenario, () =>
            {
                return new SyncScenario(
                        new ActionScenarioItem(() =>
                        {
                            bossForeground.transform.localPosition = new Vector3((float)fallForgroundSize, 0f, 0f);
                            bossForeground.width = 0;
                            bossForeground.gameObject.SetActive(false);
                        })
                    );
            });

            // The splice jumps to x 272, the same spot Clear(true) uses, then moves linearly over
            // 1 second to the fall/boss boundary.
            spliceScenario = SyncScenario.Play(spliceScenario, () =>
            {
                return new SyncScenario(
                        new MoveTween(splice, new Vector3(272f, 0f, 0f), TweenSpace.Local),
                        new MoveTween(splice, new Vector3((float)fallForgroundSize, 0f, 0f), 1f, EaseType.Linear, TweenSpace.Local)
                    );
            });
        }
        public void Refresh(float curTime)
        {
            if (curTime < fallDuration)
            {
                // Fall phase: with fallDuration 11.8 and width 296, curTime 5.9 gives factor 0.5
                // and width 148.
                float factor = NormalizeHelper.NormalizeMinMaxValue((curTime)/fallDuration, 0f, 1f);
                fallForeground.width = (int)(fallForgroundSize*factor);
            }
            else
            {
                fallForeground.width = fallForgroundSize;

                // Boss phase, with the fall segment pinned to full width: curTime 21 gives (21 -
                // 11.8) / 18.2 ≈ 0.505, so the boss width is 153 of 304.
                float factor = NormalizeHelper.NormalizeMinMaxValue((curTime-fallDuration)/bossDuration, 0f, 1f);
                bossForeground.width = (int)(bossForgroundSize*factor);

                // The first boss-phase refresh fades the segment in: alpha is set to 0, then the
                // segment is activated, then alpha goes to 1 over 0.5 seconds.
                if (!bossForeground.gameObject.activeSelf)
                {
                    bossForgroundScenario = SyncScenario.Play(bossForgroundScenario, () =>
                    {
                        return new SyncScenario(
                                new AlphaTween(bossForeground, 0f),
                                new ActionScenarioItem(() =>
                                {
                                    bossForeground.gameObject.SetActive(true);
                                }),
                                new AlphaTween(bossForeground, 1f, 0.5f)
                            );
                    });
                }
            }
        }
        public void Clear(bool clearSplice=false)
        {
            fallForeground.width = 0;
            fallForeground.gameObject.SetActive(true);

            bossForgroundScenario = SyncScenario.Play(bossForgroundScenario, () =>
            {
                return new SyncScenario(
                        new ActionScenarioItem(() =>
                        {
                            bossForeground.width = 0;
                            bossForeground.gameObject.SetActive(false);
                            if (clearSplice)
                            {
                                splice.transform.localPosition = new Vector3(272f, 0f, 0f);
                            }
                        })
                    );
            });
        }
    }
}
