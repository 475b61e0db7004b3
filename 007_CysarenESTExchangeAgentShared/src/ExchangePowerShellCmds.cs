/*
 * Wraps Exchange Management Shell cmdlets so that other code can install, enable, disable and
 * query transport agents, check anti-spam filter configs, and read or change limits on receive
 * connectors. Every cmdlet call goes through CreateExchangePowershellPipeline, which opens a new
 * runspace with the Exchange snap-in for the detected version; the caller then disposes the
 * pipeline and runspace once Invoke has run. Most query methods catch exceptions themselves. They
 * print the message for a CmdletInvocationException, or the full exception text for anything else,
 * and return null, false, 0 or the message instead of throwing. The connector methods first list
 * all receive connectors and then run one cmdlet per connector, using its Guid, each in a new
 * runspace. The settable static strings are shared by all the methods.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using Microsoft.Win32;
using System.Reflection;
using System.Globalization;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Collections.ObjectModel;
using Cysaren.EST.Exchange.Agent.Shared.Properties;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Shared.Exchange;

namespace Cysaren.EST.Exchange.Agent.Shared
{
    /// <summary>
    /// Holds no instance state, so the only state shared between calls is the public static string
    /// properties below.
    /// </summary>
    public static class ExchangePowerShellCmds
    {
        #region Strings
        /// <summary>
        /// Used as the cmdlet parameter name and as the property read from each agent object;
        /// assigning a new value changes every lookup in this class.
        /// </summary>
        public static string IdentityStr { get; set; } = "Identity";
        /// <summary>
        /// IsAgentInstalledAndEnabled and IsFilterEnabled read the agent or config property under
        /// this name, while IsTransportAgentEnabled, IsRecipientFilterEnabled and
        /// ListTransportAgents use the constant cEnabled, so reassigning this affects only the
        /// first group.
        /// </summary>
        public static string EnabledStr { get; set; } = "Enabled";
        public static string RecipientFilterAgentName { get; set; } = "Recipient Filter Agent";

        /// <summary>
        /// Service key name that GetPathOfService looks up under the registry Services key to find
        /// the transport executable.
        /// </summary>
        public static string EdgeTransportServiceName { get; set; } = "MSExchangeTransport";
        /// <summary>
        /// Compared case-insensitively with connector values when reading, and sent in place of -1
        /// when writing.
        /// </summary>
        public static string Unlimited { get; set; } = "unlimited";
        private const string cEnabled = "Enabled";
        #endregion

        /// <summary>
        /// Each member's name is passed verbatim through ToString as a Set-ReceiveConnector
        /// parameter name and as the property name read from Get-ReceiveConnector, so renaming a
        /// member changes what is sent to Exchange.
        /// </summary>
        public enum ExchangeServerReceiverValue
        {
            MaxInboundConnection,
            MaxInboundConnectionPerSource,
            MaxmessageSize
        }

        /// <summary>
        /// Creates the exchange powershell pipeline.
        /// </summary>
        /// <returns></returns>
        public static Pipeline CreateExchangePowershellPipeline()
        {
            // Each call builds and opens a new runspace; the caller owns the returned pipeline and
            // its runspace and disposes both.
            RunspaceConfiguration runspaceConfiguration = RunspaceConfiguration.Create();
            PSSnapInException snapInException = null;
            // The detected version picks the snap-in; if the value is neither Exchange2007 nor a
            // later version, no snap-in is added, so the runspace has no Exchange cmdlets loaded.
            ExchangeVersion exchangeVersion = ExchangeServer.DefaultInstance.DetermineGeneralVersion(false);
            if (exchangeVersion == ExchangeVersion.Exchange2007)
            {
                runspaceConfiguration.AddPSSnapIn("Microsoft.Exchange.Management.PowerShell.Admin", out snapInException);
            }
            else if (exchangeVersion > ExchangeVersion.Exchange2007)
            {
                runspaceConfiguration.AddPSSnapIn("Microsoft.Exchange.Management.Powershell.e2010", out snapInException);
            }
            Runspace runspace = RunspaceFactory.CreateRunspace(runspaceConfiguration);
            // The runspace is opened before the pipeline is handed out, so callers can call Invoke
            // on it without opening it first.
            runspace.Open();
            return runspace.CreatePipeline();
        }

        /// <summary>
        /// Builds the command but does not run it. AssemblyPath is the file location of the
        /// assembly that defines the factory type, so that type must come from an assembly loaded
        /// from a file.
        /// </summary>
        public static Command CreateInstallTransPortAgentCommand(string pAgentIdentity, Type pFactory)
        {
            return new Command("Install-TransportAgent")
            {
                Parameters =
                {
                    {"Name", pAgentIdentity},
                    { "TransportAgentFactory", pFactory.FullName},
                    { "AssemblyPath", pFactory.Assembly.Location }
                }
            };
        }

        public static Command CreateUninstallCommand(string pAgentIdentity)
        {
            // Confirm set to false suppresses the confirmation prompt, which no one could answer
            // inside a runspace created in code.
            return new Command("Uninstall-TransportAgent")
            {
                Parameters =
                {
                    {IdentityStr, pAgentIdentity},
                    { "Confirm", new SwitchParameter(false)}
                }
            };
        }

        /// <summary>
        /// Ignores the cmdlet's result and checks success by querying the state again; true comes
        /// back whenever IsTransportAgentEnabled reports false, and that also happens when the
        /// agent is not listed or the listing fails.
        /// </summary>
        public static bool DisableTransportAgent(string pIdentity)
        {
            Console.WriteLine(string.Format(CultureInfo.CurrentCulture, Resources.ExchangePowerShellCmds_DisableTransportAgent_Info, pIdentity));
            ExecSimpleExchangePowershellCmlet("Disable-TransportAgent", pIdentity);
            if (!IsTransportAgentEnabled(pIdentity))
            {
                Console.WriteLine(string.Format(CultureInfo.CurrentCulture, Resources.ExchangePowerShellCmds_SuccessfullyDisabledTransportAgent_Info, pIdentity));
                return true;
            }
            return false;
        }

        /// <returns>Returns warning if there is an exception, an empty string otherwise</returns>
        public static string EnableTransportAgent(string pIdentity)
        {
            Console.WriteLine(string.Format(CultureInfo.CurrentCulture, Resources.ExchangePowerShellCmds_EnableTransportAgent_Info, pIdentity));
            // Empty on success; otherwise the exception message, which is returned whether or not
            // the follow-up check shows the agent enabled.
            string warning = ExecSimpleExchangePowershellCmlet("Enable-TransportAgent", pIdentity);
            if (IsTransportAgentEnabled(pIdentity))
            {
                Console.WriteLine(string.Format(CultureInfo.CurrentCulture, Resources.ExchangePowerShellCmds_SuccessfullyEnabledTransportAgent_Info, pIdentity));
                return warning;
            }
            // Passes a null factory type, so the printed instructions show the factory-class
            // placeholder text.
            PrintEnableAgentHowto(true, pIdentity, null);
            return warning;
        }

        /// <summary>
        /// Directory of the executable registered for the transport service; for example, an
        /// ImagePath of "C:\Apps\Bin\svc.exe" in quotes gives C:\Apps\Bin. This throws
        /// ArgumentException if the service key does not exist.
        /// </summary>
        public static string GetExchangeServer20072010WorkingDir()
        {
            return Path.GetDirectoryName(GetPathOfService(EdgeTransportServiceName));
        }

        /// <summary>
        /// Gets the exchange server value.
        /// </summary>
        /// <param name="pName">Name of the p.</param>
        /// <returns></returns>
        public static int GetExchangeServerValue(ExchangeServerReceiverValue pName)
        {
            // Starting at 0 makes the result the largest value across connectors: connectors
            // reporting 10 and 20 give 20, and no connectors at all gives 0.
            int reten = 0;
            Collection<PSObject> recconnectors = GetReceiveConnectors();
            if (recconnectors == null)
            {
                // Returns int.MaxValue, the same as "unlimited", when listing the connectors
                // fails.
                return int.MaxValue;
            }
            foreach (PSObject recconnector in recconnectors)
            {
                using (Pipeline pipeline = CreateExchangePowershellPipeline())
                using (pipeline.Runspace)
                {
                    Command command = new Command("Get-ReceiveConnector");
                    // Each connector is queried again on its own by Guid in a new runspace, not
                    // read from the listing objects already returned.
                    command.Parameters.Add(new CommandParameter(IdentityStr, recconnector.Properties["Guid"].Value.ToString()));
                    pipeline.Commands.Add(command);
                    try
                    {
                        // Reads the first returned object only, under the property named after the
                        // enum member.
                        string val = pipeline.Invoke()[0].Properties[pName.ToString()].Value.ToString();
                        if (val.Equals(Unlimited, StringComparison.OrdinalIgnoreCase))
                        {
                            // One unlimited connector ends the scan, so later connectors are not
                            // queried.
                            return int.MaxValue;
                        }
                        // A value that is not integer text throws here, and the catch below turns
                        // that into 0.
                        int newnr = Convert.ToInt32(val, CultureInfo.CurrentCulture);
                        reten = (reten < newnr) ? newnr : reten;
                    }
                    catch (Exception exception)
                    {
                        if (exception.GetType().Equals(typeof(CmdletInvocationException)))
                        {
                            Console.WriteLine(exception.Message);
                        }
                        else
                        {
                            Console.WriteLine(exception.ToString());
                        }
                        // A failure on any connector discards the maximum found so far and returns
                        // 0.
                        return 0;
                    }
                }
            }
            return reten;
        }

        public static Collection<PSObject> GetReceiveConnectors()
        {
            Command command = new Command("Get-ReceiveConnector");
            // Returns null on failure and otherwise the cmdlet's results, which may be an empty
            // collection.
            Collection<PSObject> reten = new Collection<PSObject>();
            using (Pipeline pipeline = CreateExchangePowershellPipeline())
            using (pipeline.Runspace)
            {
                pipeline.Commands.Add(command);
                try
                {
                    reten = pipeline.Invoke();
                }
                catch (Exception exception)
                {
                    if (exception.GetType().Equals(typeof(CmdletInvocationException)))
                    {
                        Console.WriteLine(exception.Message);
                    }
                    else
                    {
                        Console.WriteLine(exception.ToString());
                    }
                    return null;
                }
            }
            return reten;
        }

        /// <summary>
        /// Gets the transport agents.
        /// </summary>
        /// <returns></returns>
        public static Collection<PSObject> GetTransportAgents()
        {
            // A null return means the listing failed; every caller treats null as "not installed"
            // or "not enabled".
            Collection<PSObject> reten;
            using (Pipeline pipeline = CreateExchangePowershellPipeline())
            using (pipeline.Runspace)
            {
                Command command = new Command("Get-TransportAgent");
                pipeline.Commands.Add(command);
                try
                {
                    reten = pipeline.Invoke();
                }
                catch (Exception exception)
                {
                    if (exception.GetType() == typeof(CmdletInvocationException))
                    {
                        Console.WriteLine(exception.Message);
                    }
                    else
                    {
                        Console.WriteLine(exception.ToString());
                    }
                    return null;
                }
            }
            return reten;
        }

        public static bool IsAntispamAgentInstalled()
        {
            // Checks only that the recipient filter agent is listed and enabled; it does not query
            // any filter config.
            return IsAgentInstalledAndEnabled(RecipientFilterAgentName);
        }

        /// <summary>
        /// Determines whether [is connection filtering agent installed].
        /// </summary>
        /// <returns></returns>
        public static bool IsConnectionFilteringAgentInstalled()
        {
            // The && operators short-circuit, so once one check is false the remaining cmdlets are
            // not run; each check that does run opens its own runspace.
            return (IsAgentInstalledAndEnabled("Connection Filtering Agent") &&
                    IsFilterEnabled("SenderFilterConfig")
                    && IsFilterEnabled("IPBlockListConfig") && IsFilterEnabled("IPAllowListConfig"));
        }

        /// <summary>
        /// Determines whether [is content filter agent installed].
        /// </summary>
        /// <returns></returns>
        public static bool IsContentFilterAgentInstalled()
        {
            return (IsAgentInstalledAndEnabled("Content Filter Agent") &&
                    IsFilterEnabled("ContentFilterConfig"));
        }

        public static bool IsRecipientFilterEnabled()
        {
            Collection<PSObject> transportAgents = GetTransportAgents();
            if (transportAgents == null)
            {
                return false;
            }
            foreach (PSObject agent in transportAgents)
            {
                // The name match here is case-insensitive, and the first match decides the result
                // by comparing the Enabled text with "true".
                if (agent.Properties[IdentityStr].Value.ToString().Equals(RecipientFilterAgentName, StringComparison.OrdinalIgnoreCase))
                {
                    return agent.Properties[cEnabled].Value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether [is recipient filter installed].
        /// </summary>
        /// <returns></returns>
        public static bool IsRecipientFilterInstalled()
        {
            return (IsAgentInstalledAndEnabled(RecipientFilterAgentName) &&
                    IsFilterEnabled("RecipientFilterConfig"));
        }

        /// <summary>
        /// Determines whether [is sender filter agent installed].
        /// </summary>
        /// <returns></returns>
        public static bool IsSenderFilterAgentInstalled()
        {
            return (IsAgentInstalledAndEnabled("Sender Filter Agent") &&
                    IsFilterEnabled("SenderFilterConfig"));
        }

        /// <summary>
        /// Name matching is ordinal and case-sensitive. The loop goes on past a match: true needs
        /// at least one matching agent and none disabled, since a disabled match returns false at
        /// once.
        /// </summary>
        public static bool IsTransportAgentEnabled(string pIdentity)
        {
            bool enabled = false;
            Collection<PSObject> transportAgents = GetTransportAgents();
            if (transportAgents == null)
            {
                return false;
            }
            foreach (PSObject agent in transportAgents)
            {
                if (agent.Properties[IdentityStr].Value.ToString().Equals(pIdentity, StringComparison.Ordinal))
                {
                    if (agent.Properties[cEnabled].Value.ToString()
                        .Equals("True", StringComparison.OrdinalIgnoreCase))
                    {
                        enabled = true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return enabled;
        }

        /// <summary>
        /// Runs its own Get-TransportAgent call rather than GetTransportAgents and returns false on
        /// failure; like IsTransportAgentEnabled, its name match is case-sensitive, unlike
        /// IsAgentInstalledAndEnabled.
        /// </summary>
        public static bool IsTransportAgentInstalled(string pIdentity)
        {
            Collection<PSObject> installedAgents = new Collection<PSObject>();
            using (Pipeline pipeline = CreateExchangePowershellPipeline())
            using (pipeline.Runspace)
            {
                Command command = new Command("Get-TransportAgent");
                pipeline.Commands.Add(command);
                try
                {
                    installedAgents = pipeline.Invoke();
                }
                catch (Exception exception)
                {
                    if (exception.GetType().Equals(typeof(CmdletInvocationException)))
                    {
                        Console.WriteLine(exception.Message);
                    }
                    else
                    {
                        Console.WriteLine(exception.ToString());
                    }
                    return false;
                }
            }
            foreach (PSObject agent in installedAgents)
            {
                if (agent.Properties[IdentityStr].Value.ToString().Equals(pIdentity, StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prints nothing if the listing fails. After printing, it waits for a line of console
        /// input before returning.
        /// </summary>
        public static void ListTransportAgents()
        {
            Collection<PSObject> transportAgents = GetTransportAgents();
            if (transportAgents == null)
            {
                return;
            }
            StringBuilder output = new StringBuilder("TransportAgents:" + Environment.NewLine);
            // Adds a blank line between the header and the agent rows.
            output.AppendLine(string.Empty);
            foreach (PSObject agent in transportAgents)
            {
                output.Append("  ");
                output.Append(agent.Properties[IdentityStr].Value.ToString());
                output.Append("\t\t\t--  ");
                if (agent.Properties[cEnabled].Value.ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                {
                    output.AppendLine(cEnabled);
                }
                else
                {
                    output.AppendLine("Disabled");
                }
            }
            Console.WriteLine(output);
            Console.ReadLine();
        }

        /// <summary>
        /// Prints the enable agent how to.
        /// </summary>
        /// <param name="pPrintOpenPowershell">if set to <c>true</c> [p print open powershell].</param>
        /// <param name="pIdentity">The p name.</param>
        /// <param name="pFactoryType">Type of the p factory.</param>
        public static void PrintEnableAgentHowto(bool pPrintOpenPowershell, string pIdentity, Type pFactoryType)
        {
            if (pPrintOpenPowershell)
            {
                Console.WriteLine(string.Format(CultureInfo.CurrentCulture,"The  Transportagent {0} could not be installed properly.", pIdentity));
                Console.WriteLine("Please try installing manually:");
                Console.WriteLine("- Open the Exchange Powershell");
            }
            Console.WriteLine("- Type: Enable-TransportAgent");
            Console.WriteLine("  - Identity: " + pIdentity);
            Console.WriteLine("  - TransportAgentFactory: " + ((pFactoryType != null) ? pFactoryType.FullName : "<factory class name>"));
            Console.WriteLine("  - AssemblyPath: " + Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Prints the install agent how to.
        /// </summary>
        /// <param name="pIdentity">The p name.</param>
        public static void PrintInstallAgentHowto(string pIdentity)
        {
            Console.WriteLine(string.Format(CultureInfo.CurrentCulture, "The  Transportagent {0} could not be installed properly.", pIdentity));
            Console.WriteLine("Please try installing manually:");
            Console.WriteLine("- Open the Exchange Powershell");
            Console.WriteLine(" - Type: Install-TransportAgent");
            Console.WriteLine("  - Name: " + pIdentity);
        }

        /// <summary>
        /// Sets the exchange server value.
        /// </summary>
        /// <param name="pName">Name of the p.</param>
        /// <param name="pValue">The p value.</param>
        /// <returns></returns>
        public static bool SetExchangeServerValue(ExchangeServerReceiverValue pName, int pValue)
        {
            // The value is applied to every receive connector, each in its own runspace. The first
            // failure returns false, and connectors already changed keep their new value; with no
            // connectors it returns true.
            Collection<PSObject> recconnectors = GetReceiveConnectors();
            if (recconnectors == null)
            {
                return false;
            }
            foreach (PSObject recconnector in recconnectors)
            {
                using (Pipeline pipeline = CreateExchangePowershellPipeline())
                using (pipeline.Runspace)
                {
                    Command command = new Command("Set-ReceiveConnector");
                    command.Parameters.Add(new CommandParameter(IdentityStr, recconnector.Properties["Guid"].Value.ToString()));
                    // -1 is sent as "unlimited"; any other number is sent as its current-culture
                    // text, for example 5 as "5".
                    command.Parameters.Add(new CommandParameter(pName.ToString(), (pValue == -1) ? Unlimited : pValue.ToString(CultureInfo.CurrentCulture)));
                    pipeline.Commands.Add(command);
                    try
                    {
                        pipeline.Invoke();
                    }
                    catch (Exception exception)
                    {
                        if (exception.GetType() == typeof(CmdletInvocationException))
                        {
                            Console.WriteLine(exception.Message);
                        }
                        else
                        {
                            Console.WriteLine(exception.ToString());
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Always adds the Identity parameter; Confirm set to false is added only when asked for,
        /// for the same non-interactive reason as in CreateUninstallCommand.
        /// </summary>
        private static Command CreateExecSimpleExchangePowershellCmlet(string pCmlet, string pAgentIdentity, bool pDisableConfirmation)
        {
            Command command = new Command(pCmlet);
            command.Parameters.Add(IdentityStr, pAgentIdentity);
            if (pDisableConfirmation)
            {
                command.Parameters.Add("Confirm", new SwitchParameter(false));
            }
            return command;
        }

        private static string ExecSimpleExchangePowershellCmlet(string pCmlet, string pIdentity)
        {
            // This overload always turns confirmation off.
            return ExecSimpleExchangePowershellCmlet(pCmlet, true, pIdentity);
        }

        /// <returns>Returns warning  if there is an exception, otherwise "".</returns>
        private static string ExecSimpleExchangePowershellCmlet(string pCmlet, bool pDisableConfirmation, string pIdentity)
        {
            using (Pipeline pipeline = CreateExchangePowershellPipeline())
            using (pipeline.Runspace)
            {
                try
                {
                    pipeline.Commands.Add(CreateExecSimpleExchangePowershellCmlet(pCmlet, pIdentity, pDisableConfirmation));
                    pipeline.Invoke();
                    return string.Empty;
                }
                catch (Exception exception)
                {
                    if (exception.GetType() == typeof(CmdletInvocationException))
                    {
                        Console.WriteLine(exception.Message);
                    }
                    else
                    {
                        Console.WriteLine(exception.ToString());
                    }
                    return exception.Message;
                }
            }
        }

        private static string GetPathOfService(string pServiceName)
        {
            // Looks under HKLM\SYSTEM\CurrentControlSet\Services for the named service's key.
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + pServiceName))
            {
                if (registryKey == null)
                {
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "There is no service with name '{0}' installed.", pServiceName));
                }
                // Trims only leading and trailing double quotes, so a quoted ImagePath loses its
                // quotes; quotes inside the text stay.
                return registryKey.GetValue("ImagePath", string.Empty).ToString().Trim(new[] { '"' });
            }
        }


        /// <summary>
        /// Name matching is case-insensitive and the first match decides. The Enabled value is
        /// unboxed as bool, so it must be a boolean rather than text.
        /// </summary>
        private static bool IsAgentInstalledAndEnabled(string pAgentName)
        {
            Collection<PSObject> transportAgents = GetTransportAgents();
            if (transportAgents == null)
            {
                return false;
            }
            foreach (PSObject agent in transportAgents)
            {
                if (agent.Properties[IdentityStr].Value.ToString().Equals(pAgentName, StringComparison.OrdinalIgnoreCase))
                {
                    return (bool)agent.Properties[EnabledStr].Value;
                }
            }
            return false;
        }

        private static bool IsFilterEnabled(string pFilterConfigName)
        {
            Collection<PSObject> filterConfigs;
            using (Pipeline pipeline = CreateExchangePowershellPipeline())
            using (pipeline.Runspace)
            {
                // The cmdlet name is built from the argument, for example "SenderFilterConfig"
                // becomes Get-SenderFilterConfig.
                Command command = new Command("Get-" + pFilterConfigName);
                pipeline.Commands.Add(command);
                try
                {
                    filterConfigs = pipeline.Invoke();
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception.GetType() == typeof(CmdletInvocationException)
                                          ? exception.Message
                                          : exception.ToString());
                    return false;
                }
            }
            if (filterConfigs == null)
            {
                return false;
            }
            // Only the first returned config object's Enabled value counts; an empty result gives
            // false through FirstOrDefault.
            return filterConfigs.Select(cmdlet => (bool)cmdlet.Properties[EnabledStr].Value).FirstOrDefault();
        }
    }
}
