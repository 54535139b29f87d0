/*
 * Maps each LogType to one of the three Debug methods and passes the Unity object along unchanged.
 */
using UnityEngine;

namespace DravonexFramework
{
    /// <summary>
    /// Writes through UnityEngine.Debug, warnings and errors at their own level.
    /// </summary>
    public class UnityDebugLogger : IDebugLogger
    {
        public void Log(LogType logType, string message, Object context)
        {
            switch (logType)
            {
                // Assert and Exception have no method of their own here, so they are written as
                // errors; Log and any other type go to Debug.Log.
                case LogType.Error:
                case LogType.Assert:
                case LogType.Exception:
                    Debug.LogError(message, context);
                    break;
                case LogType.Warning:
                    Debug.LogWarning(message, context);
                    break;
                default:
                    Debug.Log(message, context);
                    break;
            }
        }
    }
}
