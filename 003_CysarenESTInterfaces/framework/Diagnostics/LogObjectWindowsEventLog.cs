using System;
using System.Diagnostics;

namespace Cysaren.Diagnostics
{
    /// <summary>
    /// Writes log entries to a Windows event log through 011's SimpleWindowsEventLog, which uses
    /// the alternative name when the log's source belongs to another log.
    /// </summary>
    public class LogObjectAdapterWindowsEventLog
    {
        public virtual void Write(string pLogName, string pAlternativeLogName, string pMessage, EventLogEntryType pType)
        {
            SimpleWindowsEventLog.Name = pLogName;
            SimpleWindowsEventLog.AlternativeName = pAlternativeLogName;
            SimpleWindowsEventLog.Write(pMessage, pType);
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
