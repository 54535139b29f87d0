/*
 * Holds one queued advice until a deferred aspect replays it: the join point and the same argument
 * array that was passed to OnAdvice.
 */
namespace Assets.DravonexFramework.Scripts.Core.AOP.Impl
{
    public class UnprocessedAdvice<TJoinPoint> where TJoinPoint : struct
    {
        public TJoinPoint JoinPoint { get; private set; }
        public object[] Args { get; private set; }

        public UnprocessedAdvice(TJoinPoint joinPoint, object[] args)
        {
            JoinPoint = joinPoint;
            Args = args;
        }
    }
}
