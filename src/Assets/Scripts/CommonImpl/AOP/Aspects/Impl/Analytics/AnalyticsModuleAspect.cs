/*
 * Serves as the base for the analytics aspects. It holds the three server-config vars that can
 * carry an A/B test and derives from them the token that prefixes every event id. Deferred
 * processing is switched on at registration and switched off when the all-server-vars-loaded join
 * point arrives. Subclasses read the token through getAbTestToken and use findTestVar and smartLog
 * directly.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars;
using Assets.Extensions.Dravonex.DravonexVarServer.Settings;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.Common.Models.ServerVarSingletones;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Extensions.Dravonex.ArgoVarServer.Manager;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics
{
    public abstract class AnalyticsModuleAspect : CreepAopAspect
    {
        #region Data

        /// <summary>
        /// Filled once per instance from the config singletons. findTestVar scans these entries,
        /// and getAbTestToken indexes into them by the type it finds.
        /// </summary>
        protected Dictionary<CreepServerVarType, IServerVar> relativeVars = new Dictionary<CreepServerVarType, IServerVar>
        {
            {CreepServerVarType.GameConfig, GameConfigSingleton.Instance.ServerVar},
            {CreepServerVarType.LevelsConfig, LevelsConfigSingleton.Instance.ServerVar},
            {CreepServerVarType.MonetizationConfig, MonetizationServerVarSingleton.Instance.ServerVar},
        };
        
        #endregion
        #region AOP
        
        public override void OnRegister()
        {
            SetDeferredProcessMode(true);
        }
        
        /// <summary>
        /// Leaves deferred mode on for any other join point.
        /// </summary>
        protected override void onRuntimeAdviceEvent(CreepJoinPoint joinPoint, params object[] args)
        {
            if (CreepJoinPoint.AllServerVarsLoaded == joinPoint)
            {
                SetDeferredProcessMode(false);
            }
        }
        
        #endregion
        #region Logic

        protected string getAbTestToken()
        {
            var testVarType = findTestVar();

            // Each part is null when no var is under test, which sends the result to the "_"
            // branch below.
            var token1 = testVarType == CreepServerVarType.Undefined ? null : ((int)testVarType).ToString();
            var token2 = testVarType == CreepServerVarType.Undefined ? null : relativeVars[testVarType].ValueGeo;
            var token3 = testVarType == CreepServerVarType.Undefined ? null : relativeVars[testVarType].ValueName;
            
            // Any empty part gives "_". Otherwise the token joins the var type's integer value,
            // the platform bundle version, the var's geo value and its value name with
            // underscores.
            return (string.IsNullOrEmpty(token1) || string.IsNullOrEmpty(token2) || string.IsNullOrEmpty(token3))
                ? "_"
                : string.Format("{0}_{1}_{2}_{3}", token1, SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.BundleVersion, token2, token3);
        }

        /// <summary>
        /// Returns the first var whose value name differs from the static value name, treating it
        /// as the var under test, or Undefined when none differs. If several differ, the first met
        /// in dictionary enumeration wins.
        /// </summary>
        protected CreepServerVarType findTestVar()
        {
            foreach (var varInfo in relativeVars)
            {
                if (VarsServerConfig.STATIC_VALUE_NAME != varInfo.Value.ValueName)
                {
                    return varInfo.Key;
                }
            }

            return CreepServerVarType.Undefined;
        }

        protected void smartLog(string logPattern, params object[] args)
        {
            logPattern = "#analytics " + logPattern;
            // Formats only when arguments exist, so a pattern passed without args is logged as
            // given even if it contains braces.
            string logMessage = args != null && args.Length > 0 ? string.Format(logPattern, args) : logPattern;
            DebugController.Log(logMessage);
        }

        #endregion
    }
}
