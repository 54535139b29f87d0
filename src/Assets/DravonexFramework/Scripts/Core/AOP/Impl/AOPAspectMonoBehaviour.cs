/*
 * MonoBehaviour version of the deferrable aspect, so an aspect can live on a scene object.
 * SetPause(true) makes OnAdvice queue advices, and SetPause(false) replays them through
 * processAdvice in arrival order and then empties the queue.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.AOP.Impl
{
    public abstract class AOPAspectMonoBehaviour<TJoinPoint> : MonoBehaviour, IAOPAspect<TJoinPoint> where TJoinPoint : struct
    {
        private bool deferredAdviceProcess;
        private List<UnprocessedAdvice<TJoinPoint>> unprocessedAdvices = new List<UnprocessedAdvice<TJoinPoint>>();

        public abstract HashSet<TJoinPoint> Pointcut { get; }
        protected abstract void processAdvice(TJoinPoint joinPoint, params object[] args);

        protected AOPAspectMonoBehaviour()
        {
        }

        public virtual void OnRegister()
        {
        }

        public void OnAdvice(TJoinPoint joinPoint, params object[] args)
        {
            // onRuntimeAdvice is called immediately for each advice, paused or not; only
            // processAdvice is held back.
            onRuntimeAdvice(joinPoint, args);
            if (deferredAdviceProcess)
            {
                unprocessedAdvices.Add(new UnprocessedAdvice<TJoinPoint>(joinPoint, args));
            }
            else
            {
                processAdvice(joinPoint, args);
            }
        }

        public void SetPause(bool state)
        {
            deferredAdviceProcess = state;
            // With nothing queued, SetPause(false) only clears the flag; SetPause(true) never
            // touches the queue.
            if (!state)
            {
                foreach (var advice in unprocessedAdvices)
                {
                    processAdvice(advice.JoinPoint, advice.Args);
                }
                unprocessedAdvices.Clear();
            }
        }

        protected virtual void onRuntimeAdvice(TJoinPoint joinPoint, params object[] args)
        {
        }
    }
}
