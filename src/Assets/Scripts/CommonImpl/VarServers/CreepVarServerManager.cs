/*
 * Links var-server loading to the AOP system: when every server var has finished loading, the
 * AllServerVarsLoaded join point fires and passes along the overall success flag.
 */
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.Extensions.Dravonex.ArgoVarServer.Manager;
using Assets.Scripts.CommonImpl.AOP;

namespace Assets.Scripts.CommonImpl.VarServers
{
    public class CreepVarServerManager : VarServerManager<CreepVarServerManager>
    {
        protected override void onAllVarsLoaded(bool result)
        {
            AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.AllServerVarsLoaded, result);
        }
    }
}
