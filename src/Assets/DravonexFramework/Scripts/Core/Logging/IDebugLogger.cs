using UnityEngine;

namespace DravonexFramework
{
    /// <summary>
    /// Output of DebugController. Receives only the messages that passed the level and context
    /// filters.
    /// </summary>
    public interface IDebugLogger
    {
        void Log(LogType logType, string message, Object context);
    }
}
