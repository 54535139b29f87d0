using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;

using UnityEngine;

using Assets.Scripts.CommonUI.Widgets;

namespace Assets.Scripts.CommonUI.CyclicalAnimations
{
    /// <summary>
    /// Циклическая анимация, проигрывающая смещение контейнера из одного положения в другое и обратно.
    /// </summary>
    public class CyclicalMoveAnimation : CyclicalAnimation
    {
        #region Serialized fields

        /// <summary>
        /// Контент, который нужно перемещать через анимацию.
        /// </summary>
        [SerializeField]
        private GameObject content;

        /// <summary>
        /// Позиция внутри.
        /// </summary>
        [SerializeField]
        private Vector3 inPosition = new Vector3(0, -6, 0);

        /// <summary>
        /// Нормальная позиция.
        /// </summary>
        [SerializeField]
        private Vector3 normalPosition = new Vector3(0, -4, 0);

        /// <summary>
        /// Позиция снаружи.
        /// </summary>
        [SerializeField]
        private Vector3 outPosition = new Vector3(0, 0, 0);

        /// <summary>
        /// Задеркжка в позиции внутри.
        /// </summary>
        [SerializeField]
        private float inPause;

        /// <summary>
        /// Задержка в позиции снаружи.
        /// </summary>
        [SerializeField]
        private float outPause;

        /// <summary>
        /// Длительность анимации старта.
        /// </summary>
        [SerializeField]
        private float startDuration = 0.5f;

        /// <summary>
        /// Длительность анимации перемещения внутрь.
        /// </summary>
        [SerializeField]
        private float inDuration = 2;

        /// <summary>
        /// Длительность анимации перемещения наружу.
        /// </summary>
        [SerializeField]
        private float outDuration = 2;

        /// <summary>
        /// Длительность анимации остановки.
        /// </summary>
        [SerializeField]
        private float stopDuration = 0.5f;

        /// <summary>
        /// Тип анимации старта.
        /// </summary>
        [SerializeField]
        private EaseType easeTypeStart = EaseType.Linear;

        /// <summary>
        /// Тип анимации перемещения внутрь.
        /// </summary>
        [SerializeField]
        private EaseType easeTypeIn = EaseType.Linear;

        /// <summary>
        /// Тип анимации перемещения наружу.
        /// </summary>
        [SerializeField]
        private EaseType easeTypeOut = EaseType.Linear;

        /// <summary>
        /// Тип анимации остановки.
        /// </summary>
        [SerializeField]
        private EaseType easeTypeStop = EaseType.Linear;

        #endregion

        #region Configurable methods

        /// <summary>
        /// Сгенерировать анимацию старта.
        /// </summary>
        /// <returns>Сценарий анимауии.</returns>
        protected override SyncScenario generateStartAnimScenario()
        {
            // The start animation moves to outPosition, which is where each iteration also ends,
            // so the loop joins without a jump.
            return new SyncScenario(new MoveTween(content, outPosition, startDuration, easeTypeStart));
        }

        /// <summary>
        /// Сгенериовать анимацию цикла.
        /// </summary>
        /// <returns>Сценарий анимации.</returns>
        protected override SyncScenario generateIterationAnimScenario()
        {
            // One cycle lasts inDuration + inPause + outDuration + outPause. With the defaults
            // that is 2 + 0 + 2 + 0 = 4 s, moving from y=0 to y=-6 and back.
            return new SyncScenario(
                // Движение внутрь
                new MoveTween(content, inPosition, inDuration, easeTypeIn),

                // Бездействие внутри
                new TimeWaiterScenarioItem(inPause, true),

                // Движение наружу
                new MoveTween(content, outPosition, outDuration, easeTypeOut),

                // Бездействие снаружи
                new TimeWaiterScenarioItem(outPause, true));
        }

        /// <summary>
        /// Сгенерировать анимацию остановки.
        /// </summary>
        /// <returns>Сценарий анимауии.</returns>
        protected override SyncScenario generateStopAnimScenario()
        {
            // The stop animation rests at normalPosition (y=-4 by default), between the in and out
            // positions, over 0.5 s.
            return new SyncScenario(new MoveTween(content, normalPosition, stopDuration, easeTypeStop));
        }

        #endregion
    }
}
