/*
 * Writes log messages to the Windows event log. EventLogLoggerFactory makes sure its event source
 * exists, creating it under the Application log when it is missing or cannot be checked. It then
 * hands out EventLogLogger instances that share that source and one list of allowed levels. Each
 * logger drops messages whose level is not in the list, maps the level to an event entry type, and
 * writes one formatted entry. The Is*Enabled flags read only the static LogLevel, which all
 * loggers share and which is separate from the allowed list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cysaren.Logging;
using static System.Diagnostics.EventLog;

namespace Cysaren.EST.Interfaces.Logging
{
    internal class EventLogLogger : AbstractLogger
    {
        /// <summary>
        /// The name shows up in each entry, the source is the event source the entry is written
        /// under, and the list decides which levels get through.
        /// </summary>
        private readonly string m_LoggerName;
        private readonly string m_Source;
        private readonly IList<LogLevel> m_AllowedLogLevels;

        /// <inheritdoc cref="ILog.IsDebugEnabled"/>
        public override bool IsDebugEnabled => LogLevel <= LogLevel.Debug;

        /// <inheritdoc cref="ILog.IsErrorEnabled"/>
        public override bool IsErrorEnabled => LogLevel <= LogLevel.Error;

        /// <inheritdoc cref="ILog.IsFatalEnabled"/>
        public override bool IsFatalEnabled => LogLevel <= LogLevel.Fatal;

        /// <inheritdoc cref="ILog.IsInfoEnabled"/>
        public override bool IsInfoEnabled => LogLevel <= LogLevel.Info;

        /// <inheritdoc cref="ILog.IsWarnEnabled"/>
        public override bool IsWarnEnabled => LogLevel <= LogLevel.Warning;

        /// <summary>
        /// Gets or sets the minimum level which is reported as enabled.
        /// </summary>
        public static LogLevel LogLevel { get; set; } = LogLevel.Warning;

        public EventLogLogger(string pName, string pSource, IList<LogLevel> pAllowedLogLevels)
        {
            m_LoggerName = pName;
            m_Source = pSource;
            m_AllowedLogLevels = pAllowedLogLevels;
        }

        /// <summary>
        /// Allows every LogLevel value, including Off; an Off message still reaches Write and
        /// throws InvalidOperationException there.
        /// </summary>
        public EventLogLogger(string pName, string pSource)
            : this(pName, pSource, Enum.GetValues(typeof(LogLevel)).Cast<LogLevel>().ToList())
        { }

        protected override void Write(LogLevel pLogLevel, Object pMessage, Exception pException)
        {
            // The filter uses only the allowed list, not the static LogLevel, so an allowed Debug
            // message is written even when IsDebugEnabled is false.
            if (!m_AllowedLogLevels.Contains(pLogLevel))
            {
                return;
            }

            EventLogEntryType eventType;
            switch (pLogLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                case LogLevel.Info:
                    eventType = EventLogEntryType.Information;
                    break;
                case LogLevel.Warning:
                    eventType = EventLogEntryType.Warning;
                    break;
                case LogLevel.Error:
                case LogLevel.Fatal:
                    eventType = EventLogEntryType.Error;
                    break;
                case LogLevel.Off:
                    throw new InvalidOperationException();
                default:
                    throw new ArgumentOutOfRangeException(nameof(pLogLevel), pLogLevel, null);
            }

            // Adds a blank line between the message and the exception text only when an exception
            // is present.
            string formattedException = pException == null ? string.Empty : Environment.NewLine + Environment.NewLine;

            // For thread 7 at Info, the line begins "[7] INFO  Name - "; "WARNING" is already
            // longer than five characters, so PadRight leaves it unchanged.
            string formattedMessage =
                $"[{Environment.CurrentManagedThreadId}] {pLogLevel.ToString().ToUpperInvariant().PadRight(5)} {m_LoggerName} - {pMessage}{formattedException}{pException}";

            // This is the static EventLog.WriteEntry, brought in through the using static
            // directive.
            WriteEntry(m_Source, formattedMessage, eventType);
       }
    }

    internal class EventLogLoggerFactory : ILoggerFactory
    {
        private readonly string m_Source;
        private readonly IList<LogLevel> m_AllowedLogLevels;

        public EventLogLoggerFactory(IList<LogLevel> pAllowedLogLevels, string pSourceName)
        {
            m_AllowedLogLevels = pAllowedLogLevels;
            m_Source = pSourceName;
            var sourceExists = false;
            try
            {
                // SourceExists can throw a SecurityException when it cannot search every log, and
                // that case is treated the same as a missing source.
                sourceExists = SourceExists(m_Source);
            }
            // When no access is given, create it...
            catch (System.Security.SecurityException)
            {
                sourceExists = false;
            }

            if (!sourceExists)
            {
                CreateEventSource(m_Source, "Application");
            }
        }
        public EventLogLoggerFactory(string pSourceName) : this(
            Enum.GetValues(typeof(LogLevel)).Cast<LogLevel>().ToList(), 
            pSourceName)
        { }

        public ILog GetLogger(string pName)
        {
            return new EventLogLogger(pName, m_Source, m_AllowedLogLevels);
        }

        public ILog GetLogger(Type pType)
        {
            // Uses the type's full name, with its namespace, as the logger name.
            return new EventLogLogger(pType.FullName, m_Source, m_AllowedLogLevels);
        }
    }
}
