using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cysaren.EST.Exchange.Agent;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Shared.Logging;
using ExchangeStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CysarenESTExchangeAgent.Tests
{
    /// <summary>The setup tool's jobs, each run as its user would: the exe under Mono against the Exchange stand-in.</summary>
    public class SetupToolTests : IDisposable
    {
        private static readonly string cSmtpAgent = EstAgentConstants.MailProcessingSmtpReceiveAgentName;
        private static readonly string cRoutingAgent = EstAgentConstants.MailProcessingRoutingAgentName;
        private readonly string m_StateDir = Path.Combine(Path.GetTempPath(), "est-setup-" + Guid.NewGuid().ToString("N"));

        public SetupToolTests()
        {
            Environment.SetEnvironmentVariable(StandInSettings.StateDirectoryVariable, m_StateDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(StandInSettings.StateDirectoryVariable, null);
            if (Directory.Exists(m_StateDir)) Directory.Delete(m_StateDir, true);
        }

        private string Run(string pArguments, string pInput = "")
        {
            var lStart = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cysaren.EST.Exchange.Agent.exe") + "\" " + pArguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true, RedirectStandardError = true
            };
            lStart.EnvironmentVariables[StandInSettings.StateDirectoryVariable] = m_StateDir;
            using (Process lProcess = Process.Start(lStart))
            {
                lProcess.StandardInput.Write(pInput);
                lProcess.StandardInput.Close();
                string lOutput = lProcess.StandardOutput.ReadToEnd() + lProcess.StandardError.ReadToEnd();
                Assert.True(lProcess.WaitForExit(60000));
                return lOutput;
            }
        }

        private string[] Agents() => File.Exists(TransportAgentCmdlets.AgentsFile) ? File.ReadAllLines(TransportAgentCmdlets.AgentsFile) : new string[0];

        private string[] ServiceLog() => File.ReadAllLines(System.ServiceProcess.ServiceController.ServicesLog);

        [Theory]
        [InlineData("/install")]
        [InlineData("/register")]
        public void InstallInstallsAndEnablesBothAgents(string pOption)
        {
            Run(pOption);

            Assert.Equal(new[] { cSmtpAgent + "\tTrue", cRoutingAgent + "\tTrue" }, Agents().Select(a => string.Join("\t", a.Split('\t').Take(2))));
        }

        [Fact]
        public void ListShowsInstalledAgentsWithTheirState()
        {
            Run("/install");
            ExchangePowerShellCommands.DisableEstTransportAgents();

            string lOutput = Run("/list");

            Assert.Contains("  " + cSmtpAgent + "\t\t\t--  Disabled", lOutput);
            Assert.Contains("  " + cRoutingAgent + "\t\t\t--  Disabled", lOutput);
        }

        [Fact]
        public void DisableThenEnableFlipsTheAgentsAndRestartsTheTransportServices()
        {
            Run("/install");

            Run("/disable");
            Assert.False(ExchangePowerShellCommands.AreEstAgentsEnabled());
            Run("/enable");
            Assert.True(ExchangePowerShellCommands.AreEstAgentsEnabled());

            string[] lRestart = { "MSExchangeTransport\tStopped", "MSExchangeFrontEndTransport\tStopped", "MSExchangeFrontEndTransport\tRunning", "MSExchangeTransport\tRunning" };
            Assert.Equal(lRestart.Concat(lRestart), ServiceLog());
        }

        [Fact]
        public void InstallOnAVersion15ServerWithoutRestartLeavesTheFrontEndServiceAsItWas()
        {
            string lKey = Path.Combine(m_StateDir, "registry", "LocalMachine", "software", "microsoft", "windows", "currentversion", "uninstall", "microsoft exchange v15");
            Directory.CreateDirectory(lKey);
            File.WriteAllText(Path.Combine(lKey, "values.xml"), "<values><value name=\"DisplayVersion\" type=\"string\">15.0.1497.2</value></values>");
            new System.ServiceProcess.ServiceController("MSExchangeFrontEndTransport").Stop();
            string lRegistry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(m_StateDir, "registry"));
            try { Run("/install"); }
            finally { Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", lRegistry); }

            Assert.True(ExchangePowerShellCommands.AreEstAgentsEnabled());
            Assert.Equal(new[] { "MSExchangeFrontEndTransport\tStopped" }, ServiceLog());
        }

        [Fact]
        public void UninstallRemovesBothAgents()
        {
            Run("/install");

            Run("/uninstall");

            Assert.Empty(Agents());
        }

        [Fact]
        public void NoOptionPrintsUsageThenAsksForAnOptionAndRunsIt()
        {
            string lOutput = Run(string.Empty, "/install" + Environment.NewLine);

            Assert.Contains("   /uninstall\t\tuninstall/deregister the Exchange agents", lOutput);
            Assert.Contains("Please enter the option: ", lOutput);
            Assert.True(ExchangePowerShellCommands.AreEstAgentsInstalled());
        }

        [Fact]
        public void InstallRemovesLegacyAgentsAndReenablesAnInstalledDisabledAgent()
        {
            Run("/install");
            ExchangePowerShellCommands.DisableEstTransportAgents();
            ExchangePowerShellCommands.UnInstallTransportAgent(cSmtpAgent);
            File.AppendAllText(TransportAgentCmdlets.AgentsFile, EstAgentConstants.LegacyEstProcessAgentIdentityName + "\tTrue\tX\tY\t9\n");

            Assert.Equal(string.Empty, ExchangePowerShellCommands.InstallEstAgents(typeof(Cysaren.EST.Exchange.Agent.Agents.MailProcessingSmtpReceiveAgentFactory), typeof(Cysaren.EST.Exchange.Agent.Agents.MailProcessingRoutingAgentFactory)));
            Assert.True(ExchangePowerShellCommands.AreEstAgentsEnabled());
            Run("/install");

            Assert.DoesNotContain(Agents(), a => a.StartsWith(EstAgentConstants.LegacyEstProcessAgentIdentityName));
            Assert.Equal(2, Agents().Length);
        }

        [Fact]
        public void UninstallOfAnAbsentAgentSucceedsAndEnableOfOneFails()
        {
            Assert.True(ExchangePowerShellCommands.UnInstallEstAgents());
            Assert.NotEqual(string.Empty, Cysaren.EST.Exchange.Agent.Shared.ExchangePowerShellCmds.EnableTransportAgent(cSmtpAgent));
        }

        [Fact]
        public void SetupLogReportsFailedAndUnfinishedRoutinesOnly()
        {
            var lLogger = new SetupRoutineFileLogger("test.log", m_StateDir);
            lLogger.StartNewLog();
            lLogger.LogRoutineStart(SetupRoutine.InstallAgents);
            lLogger.LogRoutineComplete(SetupRoutine.InstallAgents);
            lLogger.LogRoutineStart(SetupRoutine.InstallService);
            lLogger.LogRoutineStart(SetupRoutine.SettingsBackup);
            lLogger.LogRoutineError(SetupRoutine.SettingsBackup, "disk: full");

            var lFailed = lLogger.ReadFailedRoutines();

            Assert.Equal(2, lFailed.Count);
            Assert.Equal(string.Empty, lFailed[SetupRoutine.InstallService]);
            Assert.Equal("disk: full", lFailed[SetupRoutine.SettingsBackup]);
        }
    }
}
