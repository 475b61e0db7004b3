using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Cysaren;
using Cysaren.EST.Interfaces;
using Cysaren.EST.Interfaces.Logging;
using Cysaren.Logging;
using Microsoft.Win32;
using Xunit;

namespace CysarenESTInterfaces.Tests
{
    public class EstCommonUtilsTests
    {
        public EstCommonUtilsTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void Initialize_SetsUpLoggingAndCore_RefusedLicence_AndRunsOnlyOnce()
        {
            TestEnvironment.EnsureInitialized();

            Assert.True(CysarenUtilsCore.IsService);
            Assert.True(CysarenUtilsCore.IsInitialized);
            Assert.Equal("Exchange Server Toolbox", CysarenUtilsCore.CoreObject.Product);
            Assert.IsType<EventLogLoggerFactory>(LogManager.LoggerFactory);
            Assert.True(EventLog.SourceExists("Exchange Server Toolbox"));
            Assert.Same(Cysaren.EST.Interfaces.License.CysarenLicenseAdapter.Instance, EstCommonUtils.LicenseAdapter);
            Assert.NotNull(CysarenUtilsCore.CoreObject.LicenseInformation);
            Assert.False(EstCommonUtils.LicenseAdapter.IsLicenseValid);

            Assert.Throws<InvalidOperationException>(() => EstCommonUtils.Initialize(true));
        }

        [Fact]
        public void RegistrySetting_IsWrittenToTheRegistry_AndReadBackAfterTheCacheIsCleared()
        {
            bool before = EstCommonUtils.DebugMode;
            EstCommonUtils.DebugMode = !before;
            EstCommonUtils.ClearRegistrySettingsRead();

            Assert.Equal(!before, EstCommonUtils.DebugMode);
            using (var key = Registry.LocalMachine.OpenSubKey(EstCommonUtils.SettingsRegKeyString))
                Assert.Equal((!before).ToString(), key.GetValue(EstCommonUtils.DebugModeRegKey));
        }

        [Fact]
        public void RegistrySetting_IsCachedUntilCleared_AndMissingValuesGiveTheDefault()
        {
            Assert.Equal(7, EstCommonUtils.GetRegistrySetting<int>("MissingSetting", 7));

            EstCommonUtils.SetRegistrySetting("Counter", 1);
            using (var key = Registry.LocalMachine.CreateSubKey(EstCommonUtils.SettingsRegKeyString))
                key.SetValue("Counter", "2", RegistryValueKind.String);

            Assert.Equal(1, EstCommonUtils.GetRegistrySetting<int>("Counter", 0));
            EstCommonUtils.ClearRegistrySettingsRead();
            Assert.Equal(2, EstCommonUtils.GetRegistrySetting<int>("Counter", 0));
        }

        [Fact]
        public void EventLogLogger_WritesAllowedLevelsOnly_AndLogWindowsEventLogWritesItsOwnLog()
        {
            TestEnvironment.EnsureInitialized();
            string id = Guid.NewGuid().ToString("N");

            var log = LogManager.GetLogger("TestLogger");
            log.Warn("warn " + id);
            log.Error("error " + id, new InvalidOperationException("inner " + id));
            new LogWindowsEventLog().Write("own log " + id, EventLogEntryType.Warning);

            var application = new EventLog("Application").Entries.Cast<EventLogEntry>().Where(e => e.Message.Contains(id)).ToList();
            var entry = Assert.Single(application);
            Assert.Equal("Exchange Server Toolbox", entry.Source);
            Assert.Equal(EventLogEntryType.Error, entry.EntryType);
            Assert.Contains("ERROR TestLogger - error " + id, entry.Message);
            Assert.Contains("inner " + id, entry.Message);

            var own = new EventLog("ExchangeServerToolbox").Entries.Cast<EventLogEntry>().Single(e => e.Message.Contains(id));
            Assert.Equal(EventLogEntryType.Warning, own.EntryType);
        }

        [Fact]
        public void ExecMailFile_HandsTheEmlFileToTheDesktopOpener_AndFailsWhenThereIsNone()
        {
            string bin = Path.Combine(TestEnvironment.Folder, "opener");
            string record = Path.Combine(TestEnvironment.Folder, "opened.txt");
            string eml = Path.Combine(TestEnvironment.Folder, "mail.eml");
            Directory.CreateDirectory(bin);
            File.WriteAllText(eml, "From: a@example.com\r\nSubject: test\r\n\r\nbody\r\n");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s' \"$1\" > '" + record + "'\n");
            Process.Start("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"").WaitForExit();

            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
                EstCommonUtils.ExecMailFile(eml);
                for (int i = 0; i < 100 && !File.Exists(record); i++)
                    Thread.Sleep(50);
                Assert.Equal(eml, File.ReadAllText(record));

                Environment.SetEnvironmentVariable("PATH", Path.Combine(TestEnvironment.Folder, "empty"));
                Assert.ThrowsAny<Exception>(() => EstCommonUtils.ExecMailFile(eml));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void MailDirectionConverter_LocalizesKnownValues_AndNamesOthers()
        {
            var converter = new MailDirectionLocalizationConverter();

            Assert.Equal(string.Empty, converter.ConvertToString(MailDirection.None));
            Assert.Equal("Incoming", converter.ConvertToString(MailDirection.Incoming));
            Assert.Equal("Internal", MailDirectionLocalizationConverter.Localize(MailDirection.Internal));
            Assert.Equal("Incoming, Outgoing", converter.ConvertToString(MailDirection.Incoming | MailDirection.Outgoing));
            Assert.Throws<InvalidCastException>(() => converter.ConvertToString("Incoming"));
        }
    }
}
