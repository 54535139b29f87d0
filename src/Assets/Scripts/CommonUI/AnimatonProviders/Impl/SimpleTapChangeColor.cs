using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;

using UnityEngine;

namespace Assets.Scripts.CommonUI.AnimatonProviders.Impl
{
    /// <summary>
    /// Простая анимация нажатия на элемент с изменением цвета.
    /// </summary>
    public class SimpleTapChangeColor : AnimatonProvider
    {
        #region Serialized fields

        /// <summary>
        /// Контейнер, с которым происходит анимация на скейл. Если не указан, берется <see cref="GameObject"/> элемента.
        /// </summary>
        [SerializeField]
        private GameObject scaleContent;

        /// <summary>
        /// Контейнер, с которым происходит анимация на изменение цвета. Если не указан, берется <see cref="GameObject"/>
        /// элемента.
        /// </summary>
        [SerializeField]
        private GameObject colorContent;

        /// <summary>
        /// Цвет при нажатии.
        /// </summary>
        [SerializeField]
        private Color color = Color.white;

        #endregion

        #region Constants

        /// <summary>
        /// These match the SimpleTap timings: up 5% over 0.15 s, back over 0.05 s.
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
            // Either container defaults to this object, so scale and color can target different
            // objects or the same one.
            if (null == colorContent) colorContent = gameObject;
            if (null == scaleContent) scaleContent = gameObject;
            startScale = scaleContent.transform.localScale;
            // The result is startScale times 1.05. For (2,2,1) that gives (2.1,2.1,1.05).
            endScale = startScale * ScaleFactor;
        }

        #endregion

        protected override SyncScenario generateScenario()
        {
            // The color change runs in parallel with the scale-up over the same 0.15 s. Only the
            // scale is returned afterward, so the pressed color stays.
            return new SyncScenario(
                // При нажатии выполняем анимацию скейла и смены цвета вниз
                new CompositeItem(
                    new ScaleTween
                        (scaleContent, endScale, ScaleInDuration, EaseType.QuadIn, TweenEndValueType.To),
                    new ColorTween
                        (colorContent, color, ScaleInDuration, EaseType.Linear, TweenEndValueType.To)
                    ),

                // Возвращаем в обратную сторону
                new ScaleTween(scaleContent, startScale, ScaleOutDuration, EaseType.Linear, TweenEndValueType.To)
                );
        }
    }
}
