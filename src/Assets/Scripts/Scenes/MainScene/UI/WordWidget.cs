/*
 * Shows a banner with a target word and a current word. The banner drops from local y 100 to -188
 * in 0.2 seconds, and the message then slides in from x 1000 with an elastic ease. After a
 * 1.5-second hold the banner rises back to y 100 and is deactivated.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.UI
{
    public class WordWidget : MonoBehaviour
    {
        [SerializeField]
        private UILabel targetWordLabel;

        [SerializeField]
        private UILabel currentWordLabel;

        [SerializeField]
        private GameObject message;

        /// <summary>
        /// Local Y of the widget when hidden and when shown. Both ends of the two vertical tweens
        /// use these values.
        /// </summary>
        private readonly float hideY = 100.0f;
        private readonly float showY = -188.0f;
        /// <summary>
        /// The message keeps y at -55 and moves only along x, from 1000 to -9.6.
        /// </summary>
        private readonly Vector3 messageShowPos = new Vector3(-9.6f, -55.0f, 0.0f);
        private readonly Vector3 messageHidePos = new Vector3(1000.0f, -55.0f, 0.0f);

        void Awake()
        {

        }

        public SyncScenario GenerateShowScenario(string targetWord, string currentWord)
        {
            return new SyncScenario(
                new ActionScenarioItem(() =>
                {
                    targetWordLabel.text = targetWord;
                    currentWordLabel.text = currentWord;
                    // Every position is reset before activation, so each run starts from the
                    // hidden pose even if an earlier run was cut short.
                    gameObject.transform.localPosition = new Vector3(0.0f, hideY, 0.0f);
                    message.transform.localPosition = messageHidePos;
                    gameObject.SetActive(true);
                }),

                new MoveTween(gameObject, new Vector3(0.0f, showY, 0.0f), 0.2f, EaseType.Linear, TweenSpace.Local, TweenEndValueType.To),

                new MoveTween(message, messageShowPos, 0.5f, EaseType.ElasticInOut, TweenSpace.Local, TweenEndValueType.To),

                new TimeWaiterScenarioItem(1.5f, true),

                new MoveTween(gameObject, new Vector3(0.0f, hideY, 0.0f), 0.5f, EaseType.BackIn, TweenSpace.Local, TweenEndValueType.To),

                new ActionScenarioItem(() =>
                {
                    gameObject.SetActive(false);
                })
            );
        }
    }
}
