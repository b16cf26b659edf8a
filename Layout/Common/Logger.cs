/*
 * Gives library code a minimal logging interface with Info and Warn backed by log4net. GetLogger
 * names the logger after the class of its caller, found one stack frame up, and wraps the log4net
 * logger in a private adapter that forwards both calls.
 */
using System;
using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// 共通ライブラリのロガー
    /// </summary>
    public interface ILogger
    {
        void Info(string message);

        void Warn(string message, Exception exception);
    }

    /// <summary>
    /// 呼び出し元のクラス名でlog4netのロガーを返す
    /// </summary>
    public static class LogManager
    {
        public static ILogger GetLogger()
        {
            // Frame 0 is GetLogger itself, so frame 1 is the method that asked for a logger, and
            // its declaring type names the log4net logger.
            Type caller = new StackFrame(1, false).GetMethod().DeclaringType;
            return new Log4netLogger(log4net.LogManager.GetLogger(caller));
        }

        private class Log4netLogger : ILogger
        {
            private readonly log4net.ILog log;

            public Log4netLogger(log4net.ILog log)
            {
                this.log = log;
            }

            public void Info(string message)
            {
                log.Info(message);
            }

            public void Warn(string message, Exception exception)
            {
                log.Warn(message, exception);
            }
        }
    }
}
