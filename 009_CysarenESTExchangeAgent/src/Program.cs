/*
 * Console entry point that sets up logging and dispatches on command-line options. The first
 * option that matches wins, in this order: install or register, uninstall, enable, disable, list.
 * Any other input ends up printing the usage text. Install results and any exception escaping the
 * dispatch are recorded with the setup routine logger under InstallAgents.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Cysaren.EST.Exchange.Agent.Agents;
using Cysaren.EST.Exchange.Agent.Shared;
using Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Utils;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Shared.Exchange;
using Cysaren.EST.Interfaces.Shared.Logging;

namespace Cysaren.EST.Exchange.Agent
{
    public static class Program
    {
        /// <summary>
        /// Usage line layout: three spaces, the option, two tabs, then the description.
        /// </summary>
        private static string cTwoVariablesAndTabs = "   {0}\t\t{1}";

        public static void Main()
        {
            AgentInitializationHelper.InitializeLog();
            try
            {
                HandleCommandLineArgs();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // Any failure is logged under the InstallAgents routine, including failures during
                // uninstall, enable, disable or list.
                SetupRoutineFileLogger.DefaultInstance.LogRoutineError(SetupRoutine.InstallAgents, ex.Message);
            }
        }

        private static void HandleCommandLineArgs()
        {
            try
            {
                // "/register" is handled exactly like the install parameter.
                bool lIsRegister = CommandLineParser.ContainsParam("/register");

                if (CommandLineParser.IsInstallParam || lIsRegister)
                {
                    // The result of removing legacy agents is ignored; installation goes ahead
                    // either way.
                    ExchangePowerShellCommands.UninstallLegacyAgentsIfRequired();
                    string lMessage = ExchangePowerShellCommands.InstallEstAgents(
                        typeof(MailProcessingSmtpReceiveAgentFactory), typeof(MailProcessingRoutingAgentFactory));
                    // A second attempt runs when either agent is missing or disabled. For an
                    // installed but disabled agent, that attempt only enables it. Its message
                    // replaces the first one.
                    if (!ExchangePowerShellCommands.AreEstAgentsInstalled() ||
                        !ExchangePowerShellCommands.AreEstAgentsEnabled())
                    {
                        lMessage = ExchangePowerShellCommands.InstallEstAgents(
                            typeof(MailProcessingSmtpReceiveAgentFactory), typeof(MailProcessingRoutingAgentFactory));
                    }

                    // Success requires an empty message and both agents installed; the enabled
                    // state is not checked again here. Otherwise the error is logged with whatever
                    // message is held, which may be empty.
                    if (string.IsNullOrEmpty(lMessage) && ExchangePowerShellCommands.AreEstAgentsInstalled())
                    {
                        SetupRoutineFileLogger.DefaultInstance.LogRoutineComplete(SetupRoutine.InstallAgents);
                        return;
                    }

                    SetupRoutineFileLogger.DefaultInstance.LogRoutineError(SetupRoutine.InstallAgents, lMessage);
                    return;
                }

                if (CommandLineParser.IsUninstallParam)
                {
                    ExchangePowerShellCommands.UninstallLegacyAgentsIfRequired();
                    // The uninstall result is ignored and no setup log entry is written for it.
                    ExchangePowerShellCommands.UnInstallEstAgents();
                    return;
                }

                if (CommandLineParser.ContainsParam(CommandLineParser.CEnable))
                {
                    // After enabling, both services are stopped (transport, then front-end
                    // transport) and then started in reverse order. Unlike InstallTransportAgent,
                    // there is no Exchange version check here.
                    ExchangePowerShellCommands.EnableEstTransportAgents();
                    ExchangeService.StopMsExchangeTransportService();
                    ExchangeService.StopMsExchangeFrontEndTransportService();
                    ExchangeService.StartMsExchangeFrontEndTransportService();
                    ExchangeService.StartMsExchangeTransportService();
                    return;
                }
                else if (CommandLineParser.ContainsParam(CommandLineParser.CDisable))
                {
                    ExchangePowerShellCommands.DisableEstTransportAgents();
                    ExchangeService.StopMsExchangeTransportService();
                    ExchangeService.StopMsExchangeFrontEndTransportService();
                    ExchangeService.StartMsExchangeFrontEndTransportService();
                    ExchangeService.StartMsExchangeTransportService();
                    return;
                }
                else if (CommandLineParser.ContainsParam("/list"))
                {
                    ExchangePowerShellCmds.ListTransportAgents();
                    return;
                }
            }
            finally
            {
                // "Done" is written without a newline on every path, including when an exception
                // propagates. When no option matched, it appears before the usage text.
                Console.Write("Done");
            }

            // Reached only when no recognised option was found.
            PrintUsage();
        }

        private static void PrintUsage()
        {
            // Only the file name of the running assembly's path is shown in the usage text.
            string lAppName = Assembly.GetExecutingAssembly().Location;
            var lUsage = new StringBuilder();
            lUsage.AppendLine(" Usage:");
            lUsage.AppendLine(" The following options are available:");
            lUsage.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                " \"{0}\" [option]", Path.GetFileName(lAppName)));
            lUsage.AppendLine(string.Empty);
            lUsage.AppendLine("  options:");
            lUsage.AppendLine(string.Empty);
            lUsage.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                cTwoVariablesAndTabs, CommandLineParser.CInstall, "install/register the Exchange agents"));
            lUsage.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                cTwoVariablesAndTabs, CommandLineParser.CUninstall, "uninstall/deregister the Exchange agents"));
            lUsage.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                cTwoVariablesAndTabs, CommandLineParser.CEnable, "enable the Exchange agents"));
            lUsage.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                cTwoVariablesAndTabs, CommandLineParser.CDisable, "disable the Exchange agents"));
            lUsage.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                cTwoVariablesAndTabs, "/list", "lists all installed Exchange agents"));
            lUsage.AppendLine(string.Empty);
            lUsage.AppendLine(string.Empty);
            lUsage.AppendLine("Example:");
            lUsage.AppendLine(string.Empty);
            lUsage.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                " \"{0}\" {1}", Path.GetFileName(lAppName), CommandLineParser.CDisable));
            Console.Write(lUsage.ToString());

            // After the usage text is printed, control passes to Installation.ConsoleAskForOption.
            Installation.ConsoleAskForOption();
        }
    }
}
