/*
 * Each overload funnels into write, which first applies the context filter of the message's level
 * and then hands the message to the matching loggers in the order they were registered. The logger
 * list and the three allowed-context lists are static state shared by every caller. The setters
 * may be called at any time, and a change takes effect from the next message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DravonexFramework
{
    /// <summary>
    /// The framework's log. A message reaches each registered logger whose level lets it through:
    /// the levels follow the order of LogType (Error, Assert, Warning, Log), so a logger registered
    /// at Warning gets warnings and errors and drops ordinary logs. A message written with a
    /// context type is also dropped unless that type is, or derives from, one of the allowed
    /// contexts of its level; messages without a context type are not filtered by context. Until
    /// the allowed contexts of a level are set, every context is allowed at that level.
    /// </summary>
    public static class DebugController
    {
        /// <summary>
        /// Pairs are kept in registration order with no duplicate check, so a logger registered
        /// twice receives each message twice.
        /// </summary>
        private static readonly List<KeyValuePair<LogType, IDebugLogger>> loggers = new List<KeyValuePair<LogType, IDebugLogger>>();

        /// <summary>
        /// A null list allows every context at that level, while an empty list drops every message
        /// that carries a context type.
        /// </summary>
        private static List<Type> allowedLogContexts;
        private static List<Type> allowedWarningContexts;
        private static List<Type> allowedErrorContexts;

        public static void RegisterLogger(LogType logLevel, IDebugLogger logger)
        {
            loggers.Add(new KeyValuePair<LogType, IDebugLogger>(logLevel, logger));
        }

        /// <summary>
        /// The list is kept by reference, not copied, so later changes to it change the filter;
        /// passing null allows every context again.
        /// </summary>
        public static void SetAllowedLogContexts(List<Type> contexts)
        {
            allowedLogContexts = contexts;
        }

        public static void SetAllowedWarningContexts(List<Type> contexts)
        {
            allowedWarningContexts = contexts;
        }

        public static void SetAllowedErrorContexts(List<Type> contexts)
        {
            allowedErrorContexts = contexts;
        }

        #region Log

        public static void Log(string message)
        {
            write(LogType.Log, null, message, null);
        }

        public static void Log(string message, UnityEngine.Object context)
        {
            write(LogType.Log, null, message, context);
        }

        public static void Log(Type logContext, string message)
        {
            write(LogType.Log, logContext, message, null);
        }

        /// <summary>
        /// GetType() takes the runtime type, so a derived context is checked as itself; a null
        /// logContext throws a NullReferenceException before anything is written.
        /// </summary>
        public static void Log(ILogContext logContext, string message)
        {
            write(LogType.Log, logContext.GetType(), message, null);
        }

        public static void Log<TContext>(string message) where TContext : ILogContext
        {
            write(LogType.Log, typeof(TContext), message, null);
        }

        public static void Log<TContext>(string message, UnityEngine.Object context) where TContext : ILogContext
        {
            write(LogType.Log, typeof(TContext), message, context);
        }

        #endregion

        #region LogWarning

        public static void LogWarning(string message)
        {
            write(LogType.Warning, null, message, null);
        }

        public static void LogWarning(string message, UnityEngine.Object context)
        {
            write(LogType.Warning, null, message, context);
        }

        public static void LogWarning(Type logContext, string message)
        {
            write(LogType.Warning, logContext, message, null);
        }

        public static void LogWarning(ILogContext logContext, string message)
        {
            write(LogType.Warning, logContext.GetType(), message, null);
        }

        public static void LogWarning<TContext>(string message) where TContext : ILogContext
        {
            write(LogType.Warning, typeof(TContext), message, null);
        }

        public static void LogWarning<TContext>(string message, UnityEngine.Object context) where TContext : ILogContext
        {
            write(LogType.Warning, typeof(TContext), message, context);
        }

        #endregion

        #region LogError

        public static void LogError(string message)
        {
            write(LogType.Error, null, message, null);
        }

        public static void LogError(string message, UnityEngine.Object context)
        {
            write(LogType.Error, null, message, context);
        }

        public static void LogError(Type logContext, string message)
        {
            write(LogType.Error, logContext, message, null);
        }

        public static void LogError(ILogContext logContext, string message)
        {
            write(LogType.Error, logContext.GetType(), message, null);
        }

        public static void LogError<TContext>(string message) where TContext : ILogContext
        {
            write(LogType.Error, typeof(TContext), message, null);
        }

        public static void LogError<TContext>(string message, UnityEngine.Object context) where TContext : ILogContext
        {
            write(LogType.Error, typeof(TContext), message, context);
        }

        #endregion

        private static void write(LogType logType, Type logContext, string message, UnityEngine.Object context)
        {
            // The context check runs once, before the logger loop, so a dropped message reaches no
            // logger at all, whatever their levels.
            if (logContext != null && !isAllowed(getAllowedContexts(logType), logContext))
            {
                return;
            }

            foreach (var logger in loggers)
            {
                // With Unity's LogType values Error 0, Warning 2 and Log 3, a warning (2) reaches
                // loggers registered at Warning (2) or Log (3) but not one at Error (0).
                if (logType <= logger.Key)
                {
                    logger.Value.Log(logType, message, context);
                }
            }
        }

        private static List<Type> getAllowedContexts(LogType logType)
        {
            switch (logType)
            {
                case LogType.Error:
                    return allowedErrorContexts;
                case LogType.Warning:
                    return allowedWarningContexts;
                // Log and any other level fall back to the Log contexts; write is only called here
                // with Error, Warning or Log.
                default:
                    return allowedLogContexts;
            }
        }

        private static bool isAllowed(List<Type> allowedContexts, Type logContext)
        {
            if (allowedContexts == null)
            {
                return true;
            }

            foreach (var allowedContext in allowedContexts)
            {
                // IsAssignableFrom lets a base class or interface stand for every type deriving
                // from it; for example, allowing ILogContext lets every context through.
                if (allowedContext.IsAssignableFrom(logContext))
                {
                    return true;
                }
            }

            // Reached when no allowed type matched, which includes an empty list.
            return false;
        }
    }
}
