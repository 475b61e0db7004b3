/*
 * Installs, enables, disables and removes Exchange transport agents by name, using
 * ExchangePowerShellCmds for state queries and enable/disable calls and an Exchange PowerShell
 * pipeline for the install and uninstall commands. The pair methods act on the routing agent and
 * the SMTP receive agent, and a separate method handles two legacy agents. Each single-agent
 * method first checks the agent's current state and does nothing if it is already where it should
 * be. After running the pipeline, it queries the agent again to confirm the result. An optional
 * restart flag stops transport services during the work, and finally blocks start them again.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Cysaren.EST.Exchange.Agent.Properties;
using Cysaren.EST.Exchange.Agent.Shared;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Shared.Exchange;

namespace Cysaren.EST.Exchange.Agent
{
    public static class ExchangePowerShellCommands
    {
        public static bool AreEstAgentsEnabled()
        {
            // Because of &&, the SMTP receive agent is queried only when the routing agent reports
            // enabled.
            return ExchangePowerShellCmds.IsTransportAgentEnabled(
                       EstAgentConstants.MailProcessingRoutingAgentName) &&
                   ExchangePowerShellCmds.IsTransportAgentEnabled(
                       EstAgentConstants.MailProcessingSmtpReceiveAgentName);
        }

        public static bool AreEstAgentsInstalled()
        {
            // As with the enabled check, the SMTP receive agent is queried only if the routing
            // agent is installed.
            return ExchangePowerShellCmds.IsTransportAgentInstalled(
                       EstAgentConstants.MailProcessingRoutingAgentName) &&
                   ExchangePowerShellCmds.IsTransportAgentInstalled(
                       EstAgentConstants.MailProcessingSmtpReceiveAgentName);
        }

        public static void DisableEstTransportAgents()
        {
            ExchangePowerShellCmds.DisableTransportAgent(EstAgentConstants.MailProcessingRoutingAgentName);
            ExchangePowerShellCmds.DisableTransportAgent(EstAgentConstants.MailProcessingSmtpReceiveAgentName);
        }

        public static void EnableEstTransportAgents()
        {
            ExchangePowerShellCmds.EnableTransportAgent(EstAgentConstants.MailProcessingRoutingAgentName);
            ExchangePowerShellCmds.EnableTransportAgent(EstAgentConstants.MailProcessingSmtpReceiveAgentName);
        }

        /// <summary>
        /// Joins the two result strings with no separator, SMTP receive first and routing second.
        /// For example, if only the routing install returns message M, the result is M, and it is
        /// empty when both succeed.
        /// </summary>
        public static string InstallEstAgents(Type pSmtpReceiveAgentFactoryType, Type pRoutingAgentFactoryType)
        {
            var lInstallResultsAsString = string.Empty;

            lInstallResultsAsString += InstallTransportAgent(EstAgentConstants.MailProcessingSmtpReceiveAgentName,
                pSmtpReceiveAgentFactoryType);

            lInstallResultsAsString += InstallTransportAgent(
                EstAgentConstants.MailProcessingRoutingAgentName,
                pRoutingAgentFactoryType);
            return lInstallResultsAsString;
        }

        public static string InstallTransportAgent(string pIdentity, Type pFactory,
            bool pStopAndStartExchange = false)
        {
            Console.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                Resources.ExchangePowerShellCommands_InstallingTransportAgent_Info, pIdentity));

            // An agent that is already installed never reaches the try block, so
            // pStopAndStartExchange has no effect and no service is stopped or started.
            if (ExchangePowerShellCmds.IsTransportAgentInstalled(pIdentity))
            {
                if (ExchangePowerShellCmds.IsTransportAgentEnabled(pIdentity))
                {
                    return string.Empty;
                }

                return ExchangePowerShellCmds.EnableTransportAgent(pIdentity);
            }

            try
            {
                // The nested usings dispose both the pipeline and the runspace it was created
                // with.
                using (Pipeline lInstallPipeline = ExchangePowerShellCmds.CreateExchangePowershellPipeline())
                using (lInstallPipeline.Runspace)
                {
                    try
                    {
                        lInstallPipeline.Commands.Add(
                            ExchangePowerShellCmds.CreateInstallTransPortAgentCommand(pIdentity, pFactory));
                        lInstallPipeline.Invoke();
                    }
                    catch (Exception ex)
                    {
                        // This is an exact type comparison, so a subclass of
                        // CmdletInvocationException prints its full ToString instead of just the
                        // message.
                        if (ex.GetType() == typeof(CmdletInvocationException))
                        {
                            Console.WriteLine(ex.Message);
                        }
                        else
                        {
                            Console.WriteLine(ex.ToString());
                        }

                        // Returning here still runs the outer finally. If a restart was requested,
                        // the start calls run there even though no stop call has run yet.
                        return ex.Message;
                    }
                }

                // If the agent still does not show as installed after the command, manual
                // instructions are printed and the method returns an empty string, the same value
                // a success returns.
                if (!ExchangePowerShellCmds.IsTransportAgentInstalled(pIdentity))
                {
                    ExchangePowerShellCmds.PrintInstallAgentHowto(pIdentity);
                    ExchangePowerShellCmds.PrintEnableAgentHowto(false, pIdentity, pFactory);
                    return string.Empty;
                }

                Console.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Resources.ExchangePowerShellCommands_InstallationOfTransportAgentSuccessful_Info,
                    pIdentity));
                // The enable error is returned as is, and the finally block still runs its start
                // calls if requested.
                string lErrorMessage = ExchangePowerShellCmds.EnableTransportAgent(pIdentity);
                if (!string.IsNullOrEmpty(lErrorMessage))
                {
                    return lErrorMessage;
                }

                if (!pStopAndStartExchange)
                {
                    return string.Empty;
                }

                // Services are stopped only after a successful install and enable. The transport
                // service stops first, then the front end service on version 2013 and later. The
                // finally block starts them in the reverse order.
                ExchangeService.StopMsExchangeTransportService();
                if (ExchangeServer.DefaultInstance.DetermineGeneralVersion(false) >= ExchangeVersion.Exchange2013)
                {
                    ExchangeService.StopMsExchangeFrontEndTransportService();
                }
            }
            finally
            {
                // Both services are started again only when a restart was requested, the front end
                // transport service only from general version 15 on.
                if (pStopAndStartExchange && ExchangeServer.DefaultInstance.DetermineGeneralVersion(false) >= ExchangeVersion.Exchange2013)
                {
                    ExchangeService.StartMsExchangeFrontEndTransportService();
                }

                if (pStopAndStartExchange)
                {
                    ExchangeService.StartMsExchangeTransportService();
                }
            }

            // Reached only on the restart path, once the services have been started again.
            return string.Empty;
        }

        public static bool UnInstallEstAgents(bool pStopAndStartExchange = false)
        {
            // The routing agent is removed first. If that fails, && skips the SMTP receive agent
            // and the method returns false.
            return UnInstallTransportAgent(EstAgentConstants.MailProcessingRoutingAgentName, pStopAndStartExchange) &&
                   UnInstallTransportAgent(EstAgentConstants.MailProcessingSmtpReceiveAgentName, pStopAndStartExchange);
        }

        public static bool UninstallLegacyAgentsIfRequired(bool pStopAndStartExchange = false)
        {
            // Starts as true, so the method reports success when neither legacy agent is
            // installed.
            bool lLegacyUninstallSuccessful = true;
            if (ExchangePowerShellCmds.IsTransportAgentInstalled(EstAgentConstants.LegacyEstBackupAgentIdentityName))
            {
                lLegacyUninstallSuccessful = UnInstallTransportAgent(
                    EstAgentConstants.LegacyEstBackupAgentIdentityName,
                    pStopAndStartExchange);
            }

            if (ExchangePowerShellCmds.IsTransportAgentInstalled(EstAgentConstants.LegacyEstProcessAgentIdentityName))
            {
                // The second legacy agent is still checked for presence. If the first removal
                // failed, && skips the uninstall and the result stays false.
                lLegacyUninstallSuccessful = lLegacyUninstallSuccessful && UnInstallTransportAgent(
                    EstAgentConstants.LegacyEstProcessAgentIdentityName,
                    pStopAndStartExchange);
            }

            return lLegacyUninstallSuccessful;
        }

        /// <summary>
        /// Returns true when the agent is absent or was removed and no longer shows as installed.
        /// Returns false when the pipeline throws or the agent is still present.
        /// </summary>
        public static bool UnInstallTransportAgent(string pIdentity, bool pStopAndStartExchange = false)
        {
            Console.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                Resources.ExchangePowerShellCommands_UninstallingTransportAgent_Info, pIdentity));

            if (!ExchangePowerShellCmds.IsTransportAgentInstalled(pIdentity))
            {
                return true;
            }

            // The agent is disabled before the try block, so an exception here leaves the
            // transport service untouched.
            ExchangePowerShellCmds.DisableTransportAgent(pIdentity);
            try
            {
                // Only the transport service is stopped here, never the front end transport
                // service that the install path handles.
                if (pStopAndStartExchange)
                {
                    ExchangeService.StopMsExchangeTransportService();
                }

                using (Pipeline lInstallPipeline = ExchangePowerShellCmds.CreateExchangePowershellPipeline())
                using (lInstallPipeline.Runspace)
                {
                    try
                    {
                        lInstallPipeline.Commands.Add(ExchangePowerShellCmds.CreateUninstallCommand(pIdentity));
                        lInstallPipeline.Invoke();
                    }
                    catch (Exception ex)
                    {
                        if (ex.GetType() == typeof(CmdletInvocationException))
                        {
                            Console.WriteLine(ex.Message);
                        }
                        else
                        {
                            Console.WriteLine(ex.ToString());
                        }

                        // The finally block still starts the transport service if a restart was
                        // requested.
                        return false;
                    }
                }

                // This re-query is what decides the result, because a pipeline that completes
                // without an exception does not by itself prove the agent was removed.
                if (ExchangePowerShellCmds.IsTransportAgentInstalled(pIdentity))
                {
                    return false;
                }

                Console.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Resources.ExchangePowerShellCommands_UninstallationOfTransportAgentSuccessful_Info, pIdentity));
            }
            finally
            {
                // This runs on every exit from the try block, including the false returns, so a
                // stopped transport service is always started again.
                if (pStopAndStartExchange)
                {
                    ExchangeService.StartMsExchangeTransportService();
                }
            }

            return true;
        }
    }
}
