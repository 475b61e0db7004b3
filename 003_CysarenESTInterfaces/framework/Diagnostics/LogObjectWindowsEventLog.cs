using System;
using System.Diagnostics;

namespace Cysaren.Diagnostics
{
    /// <summary>
    /// Writes log entries to a Windows event log. The source has the log's name; when that source
    /// belongs to another log, the alternative name is used for both.
    /// </summary>
    public class LogObjectAdapterWindowsEventLog
    {
        public virtual void Write(string pLogName, string pAlternativeLogName, string pMessage, EventLogEntryType pType)
        {
            if (string.IsNullOrEmpty(pLogName))
                throw new InvalidOperationException("The event log name is not set.");

            string logName = pLogName;
            if (EventLog.SourceExists(logName)
                && !EventLog.LogNameFromSourceName(logName, ".").Equals(logName, StringComparison.Ordinal)
                && !string.IsNullOrEmpty(pAlternativeLogName))
            {
                logName = pAlternativeLogName;
            }

            if (!EventLog.SourceExists(logName))
                EventLog.CreateEventSource(logName, logName);

            EventLog.WriteEntry(logName, pMessage, pType);
        }
    }

    /// <summary>
    /// Logger whose event log names are kept per adapter type T. Creating the first instance
    /// creates a T, so T's static constructor can set the names.
    /// </summary>
    public class LogObjectBaseWindowsEventLog<T> where T : LogObjectAdapterWindowsEventLog, new()
    {
        private readonly T m_Adapter;

        public static string WindowsEventLogName { get; set; }

        public static string AlternativeWindowEventLogName { get; set; }

        public LogObjectBaseWindowsEventLog()
        {
            m_Adapter = new T();
        }

        public void Write(string pMessage, EventLogEntryType pType)
        {
            m_Adapter.Write(WindowsEventLogName, AlternativeWindowEventLogName, pMessage, pType);
        }
    }

    public static class Processes
    {
        public static bool Is64BitProcess => Environment.Is64BitProcess;
    }
}
