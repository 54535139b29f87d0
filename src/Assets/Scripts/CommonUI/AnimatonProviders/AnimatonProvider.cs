using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

using UnityEngine;

namespace Assets.Scripts.CommonUI.AnimatonProviders
{
    /// <summary>
    /// Провайдер сценария анимации.
    /// </summary>
    public abstract class AnimatonProvider : ArgoWidget
    {
        /// <summary>
        /// Момент инициализации провайдера.
        /// </summary>
        [SerializeField]
        protected AnimatonProviderInitType initType = AnimatonProviderInitType.FirstInvoke;

        #region Non-serialized fields

        /// <summary>
        /// Первый вызов метода <see cref="FirstInvoke"/>.
        /// </summary>
        private bool firstInvoke = true;

        #endregion

        #region UnityMethods

        /// <summary>
        /// Инициализация.
        /// </summary>
        private void Awake()
        {
            // Init runs here only when the provider is set to initialize on Awake. It runs before
            // onAwake, so subclasses see initialized state in that hook.
            if (initType == AnimatonProviderInitType.Awake) 
                Init();
            
            onAwake();
        }

        /// <summary>
        /// Инициализация.
        /// </summary>
        private void Start()
        {
            // Start-time initialization runs here. Components set to Awake or FirstInvoke skip it,
            // so Init runs once per configured moment.
            if (initType == AnimatonProviderInitType.Start) 
                Init();
            
            onStart();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Первый вызов.
        /// </summary>
        private void FirstInvoke()
        {
            // With the default FirstInvoke setting, initialization is put off until the first
            // scenario is requested. Values such as the current scale are then read at that
            // moment.
            if (initType == AnimatonProviderInitType.FirstInvoke) 
                Init();
            
            onFirstInvoke();
        }

        /// <summary>
        /// Инициализация.
        /// </summary>
        public void Init()
        {
            // This is public, so callers can force initialization. Nothing here guards against
            // running init more than once.
            init();
        }

        /// <summary>
        /// Генерация сценария.
        /// </summary>
        /// <returns>Сценарий анимации.</returns>
        public SyncScenario GenerateScenario()
        {
            // The flag is cleared only after FirstInvoke returns. If init throws, the next call
            // retries it.
            if (firstInvoke)
            {
                FirstInvoke();
                firstInvoke = false;
            }

            // A new scenario is built on every call. Callers own the returned instance.
            return generateScenario();
        }

        /// <summary>
        /// Сгенерировать сценарий.
        /// </summary>
        /// <returns>Сценарий.</returns>
        protected abstract SyncScenario generateScenario();

        #region Configurable methods

        /// <summary>
        /// Инициализация.
        /// </summary>
        protected virtual void init()
        {
        }

        /// <summary>
        /// Событие после <see cref="MonoBehaviour.Awake"/>.
        /// </summary>
        protected virtual void onAwake()
        {
        }

        /// <summary>
        /// Событие после <see cref="MonoBehaviour.Start"/>.
        /// </summary>
        protected virtual void onStart()
        {
        }

        /// <summary>
        /// Событие после <see cref="FirstInvoke"/>.
        /// </summary>
        protected virtual void onFirstInvoke()
        {
        }

        #endregion

        #endregion
    }
}
