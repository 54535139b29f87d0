/*
 * Aspect contract: a set of join points it watches, a registration hook, and advice called for one
 * join point with extra arguments.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.AOP
{
    public interface IAOPAspect<TJoinPoint> where TJoinPoint : struct
    {
        HashSet<TJoinPoint> Pointcut
        {
            get;
        }

        void OnRegister();

        void OnAdvice(TJoinPoint joinPoint, params object[] args);
    }
}
