/*
 * Dispatches join points to registered aspects: Advice walks the aspect list in registration order
 * and passes the join point and its arguments to each aspect whose Pointcut contains that join
 * point. Each concrete manager is its own lazily created singleton, which the self-referencing
 * type parameter allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DravonexFramework;

namespace Assets.DravonexFramework.Scripts.Core.AOP
{
    public class AOPManager<TInstance, TJoinPoint>
        where TInstance : AOPManager<TInstance, TJoinPoint>, new()
        where TJoinPoint : struct
    {
        private static TInstance instance;
        public static TInstance Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TInstance();
                    // onInit runs once, right after the first access creates the instance, so a
                    // subclass can register its aspects there.
                    instance.onInit();
                }
                return instance;
            }
        }

        List<IAOPAspect<TJoinPoint>> aspects = new List<IAOPAspect<TJoinPoint>>();

        public void Advice(TJoinPoint joinPoint, params object[] args)
        {
            foreach (var aspect in aspects)
            {
                if (aspect.Pointcut.Contains(joinPoint))
                {
                    aspect.OnAdvice(joinPoint, args);
                }
            }
        }

        public void RegisterAspects(params IAOPAspect<TJoinPoint>[] aspectsArr)
        {
            foreach (var aspect in aspectsArr)
            {
                RegisterAspect(aspect);
            }
        }

        public void RegisterAspect(IAOPAspect<TJoinPoint> aspect)
        {
            // Contains skips duplicates, so OnRegister runs only for an aspect that is not yet in
            // the list. It runs before the aspect is added.
            if (!aspects.Contains(aspect))
            {
                aspect.OnRegister();
                aspects.Add(aspect);
            }
        }

        public virtual void onInit()
        {
        }
    }
}
