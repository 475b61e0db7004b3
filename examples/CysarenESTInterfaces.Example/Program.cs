using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cysaren.EST.Interfaces;
using Cysaren.Logging;

namespace CysarenESTInterfaces.Example
{
    /// <summary>
    /// Does what the product's service does with part 003: initialises the common utilities,
    /// reads and writes its registry settings, logs, localises a mail direction and opens an .eml
    /// file. Usage: CysarenESTInterfaces.Example.exe [service|desktop] [data folder]
    /// Under Mono the registry and the event log are kept as files below the data folder.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            bool isService = args.Length == 0 || args[0] != "desktop";
            string data = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "est-example"));
            SetDefault("MONO_REGISTRY_PATH", Path.Combine(data, "registry"));
            SetDefault("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(data, "eventlog"));
            Console.WriteLine("Data folder: " + data);

            // 1. Initialisation: logging, event log, error reporting, licence (refused here).
            EstCommonUtils.Initialize(isService);
            var licence = EstCommonUtils.LicenseAdapter;
            Console.WriteLine($"Initialized ({(isService ? "service" : "desktop")}); licence state {licence.LicenseState}, valid: {licence.IsLicenseValid}, trial: {licence.IsTrial}");

            // 2. Registry settings.
            Console.WriteLine("Settings key: HKLM\\" + EstCommonUtils.SettingsRegKeyString);
            Console.WriteLine("DebugMode before: " + EstCommonUtils.DebugMode);
            EstCommonUtils.DebugMode = !EstCommonUtils.DebugMode;
            EstCommonUtils.ClearRegistrySettingsRead();
            Console.WriteLine("DebugMode read back from the registry: " + EstCommonUtils.DebugMode);
            Console.WriteLine("UseSystemCodePage: " + EstCommonUtils.UseSystemCodePage + ", encoding " + EstCommonUtils.Encoding.WebName);

            // 3. Loggers: the event log logger factory set by Initialize (errors only) and LogWindowsEventLog.
            var log = LogManager.GetLogger(typeof(Program));
            log.Error("Example error entry", new InvalidOperationException("example"));
            log.Info("This info entry is dropped: only errors are allowed");
            new LogWindowsEventLog().Write("Example entry of the ExchangeServerToolbox log", EventLogEntryType.Information);
            foreach (var logName in new[] { "Application", "ExchangeServerToolbox" })
            {
                var entries = new EventLog(logName).Entries.Cast<EventLogEntry>().ToList();
                Console.WriteLine($"Event log '{logName}': {entries.Count} entries");
                foreach (var entry in entries.Skip(Math.Max(0, entries.Count - 3)))
                    Console.WriteLine($"  [{entry.EntryType}] {entry.Source}: {entry.Message.Split('\n')[0]}");
            }

            // 4. Mail direction localisation.
            var converter = new MailDirectionLocalizationConverter();
            foreach (MailDirection direction in Enum.GetValues(typeof(MailDirection)))
                Console.WriteLine($"MailDirection {direction} -> '{converter.ConvertToString(direction)}'");

            // 5. Opening an .eml file.
            Directory.CreateDirectory(data);
            string eml = Path.Combine(data, "example.eml");
            File.WriteAllText(eml, "From: sender@example.com\r\nTo: recipient@example.com\r\nSubject: Example\r\nDate: Sun, 13 Dec 2026 10:00:00 +0000\r\n\r\nHello.\r\n");
            try
            {
                EstCommonUtils.ExecMailFile(eml);
                Console.WriteLine("Opened " + eml + " with the desktop's opener");
            }
            catch (Exception e)
            {
                Console.WriteLine("Could not open " + eml + ": " + e.Message);
            }

            return 0;
        }

        private static void SetDefault(string pName, string pValue)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(pName)))
                Environment.SetEnvironmentVariable(pName, pValue);
        }
    }
}
