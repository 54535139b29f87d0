/*
 * Checks DebugController's two filters: the lowest level a logger is registered for, and per-level
 * lists of allowed context types.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
    public class DebugControllerTests : IDisposable
    {
        private class CapturingLogger : IDebugLogger
        {
            public readonly List<string> Messages = new List<string>();

            public void Log(LogType logType, string message, UnityEngine.Object context)
            {
                Messages.Add(logType + ":" + message);
            }
        }

        private class OtherLogContext : ILogContext
        {
        }

        private class DerivedLogContext : SingletonLogContext
        {
        }

        /// <summary>
        /// Filters are static, so each test's context lists are reset to null afterwards, letting
        /// every context through again.
        /// </summary>
        public void Dispose()
        {
            DebugController.SetAllowedLogContexts(null);
            DebugController.SetAllowedWarningContexts(null);
            DebugController.SetAllowedErrorContexts(null);
        }

        private static CapturingLogger register(LogType level)
        {
            var logger = new CapturingLogger();
            DebugController.RegisterLogger(level, logger);
            return logger;
        }

        [Fact]
        public void MessagesBelowTheRegisteredLevelAreDropped()
        {
            // A logger at Warning drops Log and keeps Warning and Error.
            var logger = register(LogType.Warning);

            DebugController.Log("log");
            DebugController.LogWarning("warning");
            DebugController.LogError("error");

            Assert.Equal(new[] { "Warning:warning", "Error:error" }, logger.Messages);
        }

        [Fact]
        public void ContextsOutsideTheAllowedOnesAreDroppedPerLevel()
        {
            var logger = register(LogType.Log);
            DebugController.SetAllowedLogContexts(new List<Type> { typeof(SingletonLogContext) });
            DebugController.SetAllowedErrorContexts(new List<Type> { typeof(ILogContext) });

            DebugController.Log<SingletonLogContext>("allowed");
            DebugController.Log<DerivedLogContext>("derived");
            DebugController.Log<OtherLogContext>("other");
            DebugController.Log(typeof(OtherLogContext), "other by type");
            DebugController.Log("no context");
            DebugController.LogError<OtherLogContext>("other error");

            Assert.Equal(new[] { "Log:allowed", "Log:derived", "Log:no context", "Error:other error" }, logger.Messages);
        }
    }
}
