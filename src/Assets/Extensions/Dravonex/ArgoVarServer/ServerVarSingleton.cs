/*
 * Lazily creates one instance per subclass type T and gives it a ServerVar built from the
 * subclass's name, default value and optional format. init subscribes onVarValueChanged and then
 * calls it once. Subclasses therefore react to the cached or default value before any server load.
 */
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;

namespace Assets.Extensions.Dravonex.ArgoVarServer
{
    public abstract class ServerVarSingleton<T, TVar>
        where T : class, new()
    {
        private static T instance;

        public abstract string VarName { get; }

        protected abstract TVar DefaultValue { get; }

        public static T Instance
        {
            get
            {
                // T is built with its parameterless constructor on first access and then
                // initialized through this base class.
                if (ServerVarSingleton<T, TVar>.instance == null)
                {
                    ServerVarSingleton<T, TVar>.instance = new T();
                    (ServerVarSingleton<T, TVar>.instance as ServerVarSingleton<T, TVar>).init();
                }
                return ServerVarSingleton<T, TVar>.instance;
            }
        }

        /// <summary>
        /// Returning null makes ServerVar fall back to DeprecatedServerVarFormat.
        /// </summary>
        protected virtual IServerVarFormat VarFormat { get { return null; } }

        public ServerVar<TVar> ServerVar { get; protected set; }

        protected void init()
        {
            this.ServerVar = new ServerVar<TVar>(this.VarName, this.DefaultValue, this.VarFormat);
            this.ServerVar.ValueChanged += this.onVarValueChanged;

            this.onVarValueChanged();
        }

        protected virtual void onVarValueChanged() { }
    }
}
