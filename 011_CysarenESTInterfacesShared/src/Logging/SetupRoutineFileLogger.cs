/*
 * Writes a setup log to a text file, by default under the common application data folder, and
 * reads that file back to work out which setup routines failed. Each logging call builds one line
 * from a timestamp, a bracketed entry type and a message, and WriteToFile creates the directory,
 * clears a read-only flag and appends or overwrites. Only IO and access errors are caught, and
 * they are reported at most once per instance through the static LoggingFailureHandler.
 * ReadFailedRoutines depends on the exact text that FormatMessage and LogRoutineError produce, so
 * the writing and reading formats must change together. StartNewLog truncates the file, so calling
 * it after other entries discards them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;


namespace Cysaren.EST.Interfaces.Shared.Logging
{
    public class SetupRoutineFileLogger : ISetupRoutineLogger
    {
        private const string cDefaultLogFileName = "ESTinstall.log";
        /// <summary>
        /// Lazy builds the shared instance on the first DefaultInstance access, using the default
        /// file name and directory, and its default mode lets only one thread run the factory.
        /// </summary>
        private static readonly Lazy<SetupRoutineFileLogger> cDefaultInstance = new Lazy<SetupRoutineFileLogger>(() => new SetupRoutineFileLogger());
        private readonly string m_LogFilePath;
        private readonly string m_ObsoleteLogFilePath;
        /// <summary>
        /// This is set on the first reported write failure and never reset, so every later failure
        /// of this instance stays silent.
        /// </summary>
        private bool m_LoggingFailureReported;

        public static SetupRoutineFileLogger DefaultInstance => cDefaultInstance.Value;

        public static string DefaultLogDirectory => Path.Combine(
          Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
          "CYSAREN Software",
          "Exchange Server Toolbox");

        /// <summary>
        /// The handler is static, so one handler serves all instances. When it is null, write
        /// failures are swallowed without any notice.
        /// </summary>
        public static Action<string, Exception> LoggingFailureHandler { get; set; }

        public SetupRoutineFileLogger() : this(cDefaultLogFileName)
        {
        }

        public SetupRoutineFileLogger(string pLogFileName) : this(pLogFileName, DefaultLogDirectory)
        {
        }

        public SetupRoutineFileLogger(string pLogFileName, string pLogDirectory)
        {
            m_LogFilePath = Path.Combine(pLogDirectory, pLogFileName);
            // A log file with the same name may still exist in the directory of the executing assembly, so we remember it here for cleanup
            m_ObsoleteLogFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, pLogFileName);
        }

        public void StartNewLog()
        {
            RemoveObsoleteLogFile();

            // Passing false for pAppend selects FileMode.Create, which empties any earlier log, so
            // ReadFailedRoutines only sees entries from this run.
            WriteToFile(FormatMessage(LogType.Info, "Exchange Server Toolbox Wizard started..."), pAppend: false);
        }

        private void RemoveObsoleteLogFile()
        {
            // When the log directory is the assembly directory, both paths name the current log
            // file, and deleting it would destroy the log. The comparison ignores case.
            if (string.Equals(m_ObsoleteLogFilePath, m_LogFilePath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            try
            {
                FileInfo lObsoleteLogFileInfo = new FileInfo(m_ObsoleteLogFilePath);
                if (!lObsoleteLogFileInfo.Exists)
                {
                    return;
                }
                // A read-only file can't be deleted, remove that attribute before deleting
                if ((lObsoleteLogFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    lObsoleteLogFileInfo.Attributes &= ~FileAttributes.ReadOnly;
                }

                lObsoleteLogFileInfo.Delete();
            }
            // Such a failed cleanup doesn't affect the current log file and isn't worth reporting
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        public void LogInfo(string pMessage)
        {
            WriteMsgToFile(LogType.Info, pMessage);
        }

        public void LogError(string pMessage)
        {
            WriteMsgToFile(LogType.Error, pMessage);
        }

        public void LogRoutineStart(SetupRoutine pSetupRoutine)
        {
            WriteProcStatusToFile(LogType.Started, pSetupRoutine);
        }

        public void LogRoutineComplete(SetupRoutine pSetupRoutine)
        {
            WriteProcStatusToFile(LogType.Finished, pSetupRoutine);
        }

        public void LogRoutineError(SetupRoutine pSetupRoutine, string pErrorMsg)
        {
            // Unlike FormatMessage, this inserts " : " between the routine and the message.
            // ParseRoutineError searches for exactly that pattern, for example "[Error] - X : disk
            // full".
            string lErrorMsg = string.Format(CultureInfo.InvariantCulture, "{0} - [{1}] - {2} : {3}", DateTime.Now, LogType.Error, pSetupRoutine, pErrorMsg) + Environment.NewLine;
            WriteToFile(lErrorMsg, pAppend: true);
        }

        private void WriteMsgToFile(LogType pLogType, string pMessage)
        {
            WriteToFile(FormatMessage(pLogType, pMessage), pAppend: true);
        }

        private void WriteProcStatusToFile(LogType pLogType, SetupRoutine pSetupRoutine)
        {
            WriteToFile(FormatMessage(pLogType, pSetupRoutine), pAppend: true);
        }

        private static string FormatMessage(LogType pLogType, object pMessage)
        {
            // The entry type appears in brackets by its enum name, for example "[Started]". With a
            // routine argument the line ends in "[Started] - X", which is what
            // ContainsRoutineStartButNoFinish matches after ReadAllLines strips the newline.
            return string.Format(CultureInfo.InvariantCulture, "{0} - [{1}] - {2}", DateTime.Now, pLogType, pMessage) + Environment.NewLine;
        }

        private void WriteToFile(string pMessage, bool pAppend)
        {
            try
            {
                string lLogDirectory = Path.GetDirectoryName(m_LogFilePath);
                if (!string.IsNullOrEmpty(lLogDirectory))
                {
                    // CreateDirectory does nothing if the directory already exists. A path with no
                    // directory part skips this step and writes relative to the current directory.
                    Directory.CreateDirectory(lLogDirectory);
                }
                RemoveReadOnlyAttribute();

                // FileShare.ReadWrite lets other processes open the log while it is being written.
                // StreamWriter writes the UTF-8 byte order mark only when the stream position is
                // 0, so appended entries don't add another one.
                using (FileStream lFileStream = new FileStream(m_LogFilePath, pAppend ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                using (StreamWriter lStreamWriter = new StreamWriter(lFileStream, Encoding.UTF8))
                {
                    lStreamWriter.Write(pMessage);
                }
            }
            // Logging is best-effort, an unwritable log file shouldn't kill an installation that otherwise works
            catch (IOException pException)
            {
                ReportLoggingFailure(pException);
            }
            catch (UnauthorizedAccessException pException)
            {
                ReportLoggingFailure(pException);
            }
        }

        private void ReportLoggingFailure(Exception pException)
        {
            // The same log file is written after every operation, don't repeat the warning on every attempt
            if (m_LoggingFailureReported)
            {
                return;
            }
            // The flag is set before the handler is invoked, so a handler that throws still counts
            // as having reported the failure.
            m_LoggingFailureReported = true;

            try
            {
                LoggingFailureHandler?.Invoke(string.Format(CultureInfo.InvariantCulture, "The setup log \"{0}\" could not be written, the installation continues without it.", m_LogFilePath), pException);
            }
            // Reporting the failure must not break the installation either
            catch (Exception)
            {
            }
        }
        private void RemoveReadOnlyAttribute()
        {
            FileInfo lLogFileInfo = new FileInfo(m_LogFilePath);
            // A read-only log file can't be opened for writing
            if (lLogFileInfo.Exists && (lLogFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // If changing the attribute fails, the IOException or UnauthorizedAccessException
                // is caught by WriteToFile.
                lLogFileInfo.Attributes &= ~FileAttributes.ReadOnly;
            }
        }

        /// <returns>Returns a dictionary of failed setup routines and their error messages (if existent).</returns>
        public Dictionary<SetupRoutine, string> ReadFailedRoutines()
        {
            // The dictionary value holds the parsed error text, or an empty string when a start
            // was logged but no finish.
            var lFailedSetupRoutines = new Dictionary<SetupRoutine, string>();
            try
            {
                // A missing file or directory throws subclasses of IOException, which leaves the
                // dictionary empty.
                var lParsedLogLines = new List<string>(File.ReadAllLines(m_LogFilePath));
                foreach (SetupRoutine lSetupRoutine in Enum.GetValues(typeof(SetupRoutine)).Cast<SetupRoutine>())
                {
                    string lParsedError = ParseRoutineError(lParsedLogLines, lSetupRoutine);
                    // An error line takes priority, so a routine that logged an error and later
                    // finished still counts as failed.
                    if (lParsedError != null)
                    {
                        lFailedSetupRoutines.Add(lSetupRoutine, lParsedError);
                    }
                    else if (ContainsRoutineStartButNoFinish(lParsedLogLines, lSetupRoutine))
                    {
                        lFailedSetupRoutines.Add(lSetupRoutine, string.Empty);
                    }

                }
            }
            // No readable log file means no routine failures could be determined
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            return lFailedSetupRoutines;
        }

        private static string ParseRoutineError(IList<string> pParsedLogLines, SetupRoutine pSetupRoutine)
        {
            // The trailing " : " keeps one routine name from matching another that starts with it,
            // for example X against XY.
            string errorString = string.Format(CultureInfo.InvariantCulture, "[{0}] - {1} : ", LogType.Error, pSetupRoutine);

            // Only the first matching line counts, and the text starts right after the " : "
            // that follows the routine name. For example, "... [Error] - X : disk full" gives "disk full".
            return pParsedLogLines.Where(logLine => logLine.Contains(errorString)).Select(logLine => logLine.Substring(logLine.IndexOf(errorString, StringComparison.Ordinal) + errorString.Length)).FirstOrDefault();
        }

        /// <summary>
        /// Both checks scan the whole log, so a finish anywhere in the file clears the routine,
        /// even one logged before a later start.
        /// </summary>
        private static bool ContainsRoutineStartButNoFinish(IList<string> pParsedLogLines, SetupRoutine pSetupRoutine)
        {
            string finishedString = string.Format(CultureInfo.InvariantCulture, "[{0}] - {1}", LogType.Finished, pSetupRoutine);
            string startedString = string.Format(CultureInfo.InvariantCulture, "[{0}] - {1}", LogType.Started, pSetupRoutine);

            // EndsWith only succeeds because FormatMessage writes nothing after the routine name.
            // Adding a suffix to start or finish lines would hide those routines from this check.
            return pParsedLogLines.Any(logLine => logLine.EndsWith(startedString, StringComparison.Ordinal)) && !pParsedLogLines.Any(logLine => logLine.EndsWith(finishedString, StringComparison.Ordinal));
        }

        /// <summary>
        /// Member names are written into the log and also searched for when reading. Renaming a
        /// member changes both sides, so logs written before the rename are no longer recognised.
        /// </summary>
        private enum LogType
        {
            Info,
            Error,
            Started,
            Finished
        }
    }
}
