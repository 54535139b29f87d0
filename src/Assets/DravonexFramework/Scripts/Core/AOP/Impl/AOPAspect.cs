/*
 * Base aspect whose advice processing can be held back: while deferred mode is on, OnAdvice queues
 * each join point with its arguments. Turning the mode off replays the queue through processAdvice
 * in arrival order and then clears it.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.AOP.Impl
{
    public abstract class AOPAspect<TJoinPoint> : IAOPAspect<TJoinPoint> where TJoinPoint : struct
    {
        private bool deferredAdviceProcess;
        private List<UnprocessedAdvice<TJoinPoint>> unprocessedAdvices = new List<UnprocessedAdvice<TJoinPoint>>();

        public abstract HashSet<TJoinPoint> Pointcut { get; }
        protected abstract void processAdvice(TJoinPoint joinPoint, params object[] args);

        protected AOPAspect()
        {
        }

        public virtual void OnRegister()
        {
        }

        public void OnAdvice(TJoinPoint joinPoint, params object[] args)
        {
            // This hook fires at once for every advice, even while processing is deferred.
            onRuntimeAdviceEvent(joinPoint, args);
            if (deferredAdviceProcess)
            {
                unprocessedAdvices.Add(new UnprocessedAdvice<TJoinPoint>(joinPoint, args));
            }
            else
            {
                processAdvice(joinPoint, args);
            }
        }

        public void SetDeferredProcessMode(bool state)
        {
            deferredAdviceProcess = state;
            if (!state)
            {
                // Each queued item keeps the caller's own args array, not a copy of it.
                foreach (var advice in unprocessedAdvices)
                {
                    processAdvice(advice.JoinPoint, advice.Args);
                }
                unprocessedAdvices.Clear();
            }
        }

        protected virtual void onRuntimeAdviceEvent(TJoinPoint joinPoint, params object[] args)
        {
        }
    }
}
