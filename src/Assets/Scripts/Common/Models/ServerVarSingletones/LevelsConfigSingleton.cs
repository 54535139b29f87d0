/*
 * Binds the server variable named LevelsConfig to a LevelsConfig object read as JSON, through the
 * ServerVarSingleton base. The default value carries an empty override dictionary, so lookups
 * return null instead of failing on a null map. Each change of the value is logged in serialized
 * form.
 */
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.Configuration.JsonConverters;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars.Format;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;

namespace Assets.Scripts.Common.Models.ServerVarSingletones
{
    class LevelsConfigSingleton : ServerVarSingleton<LevelsConfigSingleton, LevelsConfig>
    {
        public const string VAR_NAME = "LevelsConfig";

        public LevelsConfigSingleton()
        { }

        public override string VarName => VAR_NAME;
        /// <summary>
        /// A new JsonServerVarFormat is created on each access, including the one used for logging
        /// in onVarValueChanged.
        /// </summary>
        protected override IServerVarFormat VarFormat => new JsonServerVarFormat();
        /// <summary>
        /// A new default object is built on every read of this property.
        /// </summary>
        protected override LevelsConfig DefaultValue => generateDefault();

        public LevelsConfig GameConfig => ServerVar.Value;

        protected override void onVarValueChanged()
        {
            DebugController.Log("LevelsConfigSingleton.onVarValueChanged(): " + VarFormat.SerializeValue(GameConfig));
        }

        private LevelsConfig generateDefault()
        {
            return new LevelsConfig()
            {
                OverrideDungeons = new System.Collections.Generic.Dictionary<int, DungeonConfig>()
            };
        }
    }
}
