using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;

using UnityEngine;

namespace Assets.Scripts.CommonUI.AnimatonProviders.Impl
{
    /// <summary>
    /// Простая анимация нажатия на элемент.
    /// </summary>
    public class SimpleTap : AnimatonProvider
    {
        #region Serialized fields

        /// <summary>
        /// Контейнер, с которым происходит анимация на скейл. Если не указан, берется <see cref="GameObject"/> элемента.
        /// </summary>
        [SerializeField]
        private GameObject scaleContent;

        #endregion

        #region Constants

        /// <summary>
        /// The scale grows 5% over 0.15 s, then returns in 0.05 s. With a scale of (1,1,1), the
        /// peak is (1.05,1.05,1.05).
        /// </summary>
        private const float ScaleFactor = 1.05f;
        private const float ScaleInDuration = 0.15f;
        private const float ScaleOutDuration = 0.05f;

        #endregion

        #region Non-serialized fields

        /// <summary>
        /// Размер в нормальном состоянии.
        /// </summary>
        private Vector3 startScale;

        /// <summary>
        /// Размер скейла при нажатии.
        /// </summary>
        private Vector3 endScale;

        #endregion

        #region Configurable methods

        /// <summary>
        /// Инициализация.
        /// </summary>
        protected override void init()
        {
            // When no container is assigned, the provider's own object is scaled.
            if (null == scaleContent) scaleContent = gameObject;

            startScale = scaleContent.transform.localScale;
            // The end scale comes from the scale captured at init. A later change to localScale is
            // not picked up, and the tap returns to the old value.
            endScale = scaleContent.transform.localScale * ScaleFactor;
        }

        #endregion

        protected override SyncScenario generateScenario()
        {
            // The two tweens run in sequence: out to endScale, then back to startScale. Both use
            // absolute "To" targets, so a repeated tap still ends at startScale.
            return new SyncScenario(
                // Выполняем анимацию скейла вниз
                new ScaleTween
                    (scaleContent, endScale, ScaleInDuration, EaseType.QuadIn, TweenEndValueType.To),

                // Возвращаем в обратную сторону
                new ScaleTween(scaleContent, startScale, ScaleOutDuration, EaseType.Linear, TweenEndValueType.To)
                );
        }
    }
}
