/*
 * Writes messages to a Windows event log named by WindowsEventLogData, creating the log and its
 * event source the first time the log is used. The WindowsEventLog getter calls
 * InitWindowsEventLog, which requires Name. It picks a log and source pair through
 * CreateAndGetEventSourceAndLogName, which may register a source through CreateLogSource. It then
 * opens the log with CreateWindowsEventLog and enforces a minimum size. Write sends entries to
 * that cached log and copies Error entries to the Application log. Its three-argument overload
 * drops debug-only messages unless DebugMode is set. Name and AlternativeName must be set before
 * the first write.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Principal;
using System.Threading;


namespace Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics
{
    public static class SimpleWindowsEventLog
    {
        /// <summary>
        /// Cached log shared by all callers. It stays null if a SecurityException was swallowed
        /// during initialization; the getter then returns null and tries again on its next access.
        /// </summary>
        private static EventLog m_WindowsEventLog;

        public static string Name
        {
            get { return WindowsEventLogData.Name; }
            set { WindowsEventLogData.Name = value; }
        }

        public static string AlternativeName
        {
            get { return WindowsEventLogData.AlternativeName; }
            set { WindowsEventLogData.AlternativeName = value; }
        }

        public static EventLog WindowsEventLog
        {
            get
            {
                if (m_WindowsEventLog == null)
                {
                    InitWindowsEventLog();
                }

                return m_WindowsEventLog;
            }
        }

        public static bool DebugMode { get; set; }

        /// <summary>
        /// Existence is checked before the constructor runs, so only a log that didn't exist gets
        /// the smaller size and the overwrite policy. If a SecurityException stops that, the log is
        /// still returned with its default settings. The 3 is the retention-days argument, which
        /// OverwriteAsNeeded doesn't use.
        /// </summary>
        private static EventLog CreateWindowsEventLog(string pLogName)
        {
            bool lExists = EventLog.Exists(pLogName);

            EventLog lEventLog = new EventLog(pLogName);

            if (!lExists)
            {
                try
                {
                    // Set the maximum log size to the defined minimum, so that smaller amounts of entries don't need so much space
                    lEventLog.MaximumKilobytes = WindowsEventLogData.MinMaximumEventLogSize;

                    lEventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 3);
                }
                catch (SecurityException) { }
            }

            return lEventLog;
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads can't register sources
        /// at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void InitWindowsEventLog()
        {
            try
            {
                if (string.IsNullOrEmpty(Name))
                {
                    throw new ArgumentException("WindowsEventlogName name is not set. Please set <MyClass>:LogObjectBaseWindowsEventLog<T>.WindowsEventlogName = <EventlogName>");
                }

                var lLogNames = CreateAndGetEventSourceAndLogName();

                m_WindowsEventLog = CreateWindowsEventLog(lLogNames.LogName);

                m_WindowsEventLog.Source = lLogNames.SourceName;

                // With the default of 20480 KB the threshold is 10240 KB. A log of 8192 KB is
                // raised to 20480, while one of 15360 KB is kept.
                if (m_WindowsEventLog.MaximumKilobytes < WindowsEventLogData.MinMaximumEventLogSize / 2)
                {
                    m_WindowsEventLog.MaximumKilobytes = WindowsEventLogData.MinMaximumEventLogSize;
                }
            }
            catch (SecurityException)
            {
                // At least when we're not running as an admin, this is one of the expected exceptions if event source creation is failing.
                if (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
                {
                    // For an administrator this failure is not expected, so it propagates to
                    // whoever read WindowsEventLog.
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the log name and the source name, in that order. If the Name source is already
        /// bound to the Name or AlternativeName log, it is reused. Otherwise an existing
        /// AlternativeName source is reused, paired with the Name log when bound there and with
        /// AlternativeName in every other case. Failing both, a new AlternativeName source is
        /// registered. If no Name source exists, a Name source is registered in the Name log.
        /// </summary>
        private static LogNames CreateAndGetEventSourceAndLogName()
        {
            if (EventLog.SourceExists(Name))
            {
                // "." means the local machine.
                string logName = EventLog.LogNameFromSourceName(Name, ".");
                if (logName.Equals(Name, StringComparison.Ordinal))
                {
                    return new LogNames(Name, Name);
                }
                if (logName.Equals(AlternativeName, StringComparison.Ordinal))
                {
                    return new LogNames(AlternativeName, Name);
                }

                if (EventLog.SourceExists(AlternativeName))
                {
                    logName = EventLog.LogNameFromSourceName(AlternativeName, ".");
                    if (logName.Equals(Name, StringComparison.Ordinal))
                    {
                        return new LogNames(Name, AlternativeName);
                    }
                    return new LogNames(AlternativeName, AlternativeName);
                }

                // The source is registered to a different event log, so we create another event source for this event log
                return new LogNames(CreateLogSource(Name, AlternativeName), AlternativeName);
            }
            return new LogNames(CreateLogSource(Name, Name), Name);
        }

        /// <summary>
        /// Registers the source under the requested log and returns the log that was actually used.
        /// If the Name log is refused with an ArgumentException, one retry goes to AlternativeName.
        /// An error on that retry, or on any other log, propagates.
        /// </summary>
        private static string CreateLogSource(string pWindowsEventLogName, string pSourceName)
        {
            var lEventSourceCreationData = new EventSourceCreationData(pSourceName, pWindowsEventLogName);
            try
            {
                EventLog.CreateEventSource(lEventSourceCreationData);
            }
            catch (ArgumentException)
            {
                if (pWindowsEventLogName.Equals(Name, StringComparison.Ordinal))
                {
                    // ...so we try with the alternative event log name
                    lEventSourceCreationData = new EventSourceCreationData(pSourceName, AlternativeName);
                    EventLog.CreateEventSource(lEventSourceCreationData);
                    return AlternativeName;
                }

                throw;
            }
            return pWindowsEventLogName;
        }

        /// <summary>
        /// Bypasses the cached log and uses Name as the source in the Application log. Any failure
        /// is ignored.
        /// </summary>
        public static void LogToWindowsApplicationLog(string pMessage, EventLogEntryType pType)
        {
            try
            {
                using (EventLog lEventLog = new EventLog("Application"))
                {
                    lEventLog.Source = Name;
                    lEventLog.WriteEntry(pMessage, pType);
                }
            }
            catch (Exception) { }
        }

        public static void Write(string pMessage, EventLogEntryType pType)
        {
            try
            {
                // Throws when the cached log is null or the write fails. The exception is caught
                // below.
                WindowsEventLog.WriteEntry(pMessage, pType);
            }
            catch (Exception)
            {
                // Rethrown only under a debugger; otherwise the entry is lost silently.
                if (Debugger.IsAttached) throw;
            }

            // Alert entries should go to the system 'Application' log as well
            if (pType == EventLogEntryType.Error)
            {
                // Runs even if the write above failed.
                LogToWindowsApplicationLog(pMessage, pType);
            }
        }

        /// <summary>
        /// A message flagged as debug-only is dropped unless DebugMode is set. One that is kept
        /// gets the thread id as a prefix with at least two digits: thread 7 gives "07-[DEBUG]
        /// text", thread 123 gives "123-[DEBUG] text".
        /// </summary>
        public static void Write(string pMessage, EventLogEntryType pType, bool pPr_ShowLogMessagesOnDebug)
        {
            if (pPr_ShowLogMessagesOnDebug && !DebugMode)
            {
                return;
            }

            if (pPr_ShowLogMessagesOnDebug)
            {
                Write(Thread.CurrentThread.ManagedThreadId.ToString("D2", CultureInfo.CurrentCulture) + "-[DEBUG] " + pMessage, pType);
                return;
            }

            Write(pMessage, pType);
        }

        internal struct LogNames
        {
            public string LogName;
            public string SourceName;

            public LogNames(string pLogName, string pSourceName)
            {
                LogName = pLogName;
                SourceName = pSourceName;
            }
        }
    }
}
