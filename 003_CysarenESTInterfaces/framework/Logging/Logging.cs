using System;

namespace Cysaren.Logging
{
    /// <summary>
    /// Log levels in ascending order of severity; Off disables logging.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        Fatal,
        Off
    }

    public interface ILog
    {
        bool IsDebugEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }

        void Debug(object pMessage, Exception pException = null);
        void Info(object pMessage, Exception pException = null);
        void Warn(object pMessage, Exception pException = null);
        void Error(object pMessage, Exception pException = null);
        void Fatal(object pMessage, Exception pException = null);
    }

    public interface ILoggerFactory
    {
        ILog GetLogger(string pName);

        ILog GetLogger(Type pType);
    }

    /// <summary>
    /// Base of the loggers: each method writes only when its level is enabled.
    /// </summary>
    public abstract class AbstractLogger : ILog
    {
        public abstract bool IsDebugEnabled { get; }
        public abstract bool IsErrorEnabled { get; }
        public abstract bool IsFatalEnabled { get; }
        public abstract bool IsInfoEnabled { get; }
        public abstract bool IsWarnEnabled { get; }

        protected abstract void Write(LogLevel pLogLevel, object pMessage, Exception pException);

        public void Debug(object pMessage, Exception pException = null)
        {
            if (IsDebugEnabled) Write(LogLevel.Debug, pMessage, pException);
        }

        public void Info(object pMessage, Exception pException = null)
        {
            if (IsInfoEnabled) Write(LogLevel.Info, pMessage, pException);
        }

        public void Warn(object pMessage, Exception pException = null)
        {
            if (IsWarnEnabled) Write(LogLevel.Warning, pMessage, pException);
        }

        public void Error(object pMessage, Exception pException = null)
        {
            if (IsErrorEnabled) Write(LogLevel.Error, pMessage, pException);
        }

        public void Fatal(object pMessage, Exception pException = null)
        {
            if (IsFatalEnabled) Write(LogLevel.Fatal, pMessage, pException);
        }
    }

    /// <summary>
    /// Hands out the loggers of the factory the process has set.
    /// </summary>
    public static class LogManager
    {
        public static ILoggerFactory LoggerFactory { get; set; }

        public static ILog GetLogger(string pName)
        {
            if (LoggerFactory == null)
                throw new InvalidOperationException("No logger factory is set.");

            return LoggerFactory.GetLogger(pName);
        }

        public static ILog GetLogger(Type pType)
        {
            if (LoggerFactory == null)
                throw new InvalidOperationException("No logger factory is set.");

            return LoggerFactory.GetLogger(pType);
        }
    }
}
