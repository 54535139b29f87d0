/*
 * Animates a bar comparing a score with the record. AnimateScore fills the labels and uses score
 * >= record to decide which record label and which message are visible. It then stops any running
 * animation and plays a new one from generateAnimScenario. Below the record, the bar and the
 * current-score label move out to a width proportional to score/record. At or above the record,
 * the bar fills a fixed width and the beaten-record label is placed at record/score of that width.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.ReviveScreen
{
    public class ScoreProgressWidget : MonoBehaviour
    {
        [SerializeField] private UISprite background;

        [SerializeField] private UISprite foreground;

        [SerializeField] private UILabel beatenScoreLabel;

        [SerializeField] private UILabel recordScoreLabel;

        [SerializeField] private UILabel currentSoreLabel;

        [SerializeField] private GameObject newRecordMessage;

        [SerializeField] private GameObject oldRecordMessage;

        private SyncScenario animScenario;

        public void AnimateScore(int score, int record)
        {
            // Both record labels get the same number, and only one of them is shown.
            beatenScoreLabel.text = string.Format("{0}", record);
            recordScoreLabel.text = string.Format("{0}", record);
            currentSoreLabel.text = string.Format("{0}", score);

            // A score equal to the record counts as a new record: beaten label and new-record
            // message.
            beatenScoreLabel.gameObject.SetActive(score >= record);
            recordScoreLabel.gameObject.SetActive(score < record);

            newRecordMessage.SetActive(score >= record);
            oldRecordMessage.SetActive(score < record);

            // The old animation is stopped first so it does not keep tweening the same sprite and
            // labels.
            if (animScenario != null)
            {
                animScenario.Stop();
            }

            animScenario = generateAnimScenario(score, record);
            animScenario.Play();
        }

        private SyncScenario generateAnimScenario(int score, int record)
        {
            const int beatenBarWidth = 200;
            const int recordBarWidth = 300;
            const int progressBarMaxWidth = 400;

            int progressBarHeight = foreground.height;
            // The Y positions are read from the labels so the tweens move them only along X.
            int currentBarY = (int)currentSoreLabel.transform.localPosition.y;
            int beatenBarY = (int)beatenScoreLabel.transform.localPosition.y;

            // Example: score 50 and record 200 give progress 0.25, so the width is (int)(0.25 *
            // 400) = 100. The tweens without a duration first put the label at x 0 and the bar at
            // width 0. Then a 1-second linear width tween and label move, grouped in one
            // CompositeItem, both end at x 100.
            if (score < record)
            {
                float progress = (float)score / (float)record;
                // The int cast truncates, so fractional widths round down.
                int progressBarWidth = (int)(progress * progressBarMaxWidth);
                return new SyncScenario(
                    new MoveTween(currentSoreLabel, new Vector3(0, currentBarY, 0), TweenSpace.Local, TweenEndValueType.To),
                    new SizeTween(foreground, new Vector2(0, progressBarHeight), TweenEndValueType.To),
                    new CompositeItem(
                        new SizeTween(foreground, new Vector2(progressBarWidth, progressBarHeight), 1f, EaseType.Linear, TweenEndValueType.To),
                        new MoveTween(currentSoreLabel, new Vector3(progressBarWidth, currentBarY, 0), 1f, EaseType.Linear, TweenSpace.Local, TweenEndValueType.To))
                    );
            }
            else
            {
                // Example: score 400 and record 300 give 0.75, so the beaten label is placed at
                // (int)(0.75 * 300) = 225. The bar and the current label then animate from 0 to
                // the full 300.
                float progress = (float)record / (float)score;
                int progressBarWidth = (int)(progress * recordBarWidth);

                return new SyncScenario(
                    new MoveTween(currentSoreLabel, new Vector3(0, currentBarY, 0), TweenSpace.Local, TweenEndValueType.To),
                    new MoveTween(beatenScoreLabel, new Vector3(progressBarWidth, beatenBarY, 0), TweenSpace.Local, TweenEndValueType.To),
                    new SizeTween(foreground, new Vector2(0, progressBarHeight), TweenEndValueType.To),
                    new CompositeItem(
                        new SizeTween(foreground, new Vector2(recordBarWidth, progressBarHeight), 1f, EaseType.Linear, TweenEndValueType.To),
                        new MoveTween(currentSoreLabel, new Vector3(recordBarWidth, currentBarY, 0), 1f, EaseType.Linear, TweenSpace.Local, TweenEndValueType.To))
                    );
            }
        }
    }
}
