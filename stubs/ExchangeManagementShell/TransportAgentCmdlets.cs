// Stand-in for the Exchange management shell's transport-agent cmdlets; keeps the agents in a file under the stand-in's state folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;

namespace ExchangeStandIn
{
    /// <summary>
    /// Get-, Install-, Uninstall-, Enable- and Disable-TransportAgent. Each agent is one line of
    /// transport-agents.tsv: identity, enabled, factory type, assembly path, priority.
    /// </summary>
    public static class TransportAgentCmdlets
    {
        private const string cAgentsFileName = "transport-agents.tsv";

        private class AgentEntry
        {
            public string Identity;
            public bool Enabled;
            public string TransportAgentFactory;
            public string AssemblyPath;
            public int Priority;
        }

        public static string AgentsFile => Path.Combine(StandInSettings.StateDirectory, cAgentsFileName);

        internal static IEnumerable<PSObject> Run(Command pCommand)
        {
            List<AgentEntry> lAgents = Load();
            switch (pCommand.CommandText.ToLowerInvariant())
            {
                case "get-transportagent":
                    string lIdentity = pCommand["Identity"] as string;
                    return lAgents.Where(a => lIdentity == null || Matches(a, lIdentity)).Select(ToPSObject).ToList();

                case "install-transportagent":
                    Install(lAgents, (string)pCommand["Name"], (string)pCommand["TransportAgentFactory"], (string)pCommand["AssemblyPath"]);
                    break;

                case "uninstall-transportagent":
                    lAgents.Remove(Find(lAgents, (string)pCommand["Identity"]));
                    break;

                case "enable-transportagent":
                    Find(lAgents, (string)pCommand["Identity"]).Enabled = true;
                    break;

                case "disable-transportagent":
                    Find(lAgents, (string)pCommand["Identity"]).Enabled = false;
                    break;

                default:
                    throw new CmdletInvocationException(string.Format(CultureInfo.InvariantCulture,
                        "The term '{0}' is not a cmdlet of the Exchange management shell stand-in.", pCommand.CommandText));
            }

            Save(lAgents);
            return Enumerable.Empty<PSObject>();
        }

        /// <summary>A new agent is installed disabled, after the existing ones, once its factory type is found in its assembly.</summary>
        private static void Install(List<AgentEntry> pAgents, string pName, string pFactory, string pAssemblyPath)
        {
            if (string.IsNullOrEmpty(pName) || string.IsNullOrEmpty(pFactory) || string.IsNullOrEmpty(pAssemblyPath))
            {
                throw new CmdletInvocationException("Name, TransportAgentFactory and AssemblyPath are required.");
            }
            if (pAgents.Any(a => Matches(a, pName)))
            {
                throw new CmdletInvocationException(string.Format(CultureInfo.InvariantCulture, "Transport agent '{0}' already exists.", pName));
            }
            if (!File.Exists(pAssemblyPath))
            {
                throw new CmdletInvocationException(string.Format(CultureInfo.InvariantCulture, "The assembly file '{0}' does not exist.", pAssemblyPath));
            }
            if (Assembly.LoadFrom(pAssemblyPath).GetType(pFactory) == null)
            {
                throw new CmdletInvocationException(string.Format(CultureInfo.InvariantCulture, "The type '{0}' is not found in '{1}'.", pFactory, pAssemblyPath));
            }

            pAgents.Add(new AgentEntry
            {
                Identity = pName,
                Enabled = false,
                TransportAgentFactory = pFactory,
                AssemblyPath = pAssemblyPath,
                Priority = pAgents.Count == 0 ? 1 : pAgents.Max(a => a.Priority) + 1
            });
        }

        private static bool Matches(AgentEntry pAgent, string pIdentity)
        {
            return string.Equals(pAgent.Identity, pIdentity, StringComparison.OrdinalIgnoreCase);
        }

        private static AgentEntry Find(List<AgentEntry> pAgents, string pIdentity)
        {
            AgentEntry lAgent = pAgents.FirstOrDefault(a => Matches(a, pIdentity ?? string.Empty));
            if (lAgent == null)
            {
                throw new CmdletInvocationException(string.Format(CultureInfo.InvariantCulture, "Transport agent '{0}' is not found.", pIdentity));
            }
            return lAgent;
        }

        private static PSObject ToPSObject(AgentEntry pAgent)
        {
            return new PSObject(new Dictionary<string, object>
            {
                { "Identity", pAgent.Identity },
                { "Enabled", pAgent.Enabled },
                { "Priority", pAgent.Priority },
                { "TransportAgentFactory", pAgent.TransportAgentFactory },
                { "AssemblyPath", pAgent.AssemblyPath }
            });
        }

        private static List<AgentEntry> Load()
        {
            if (!File.Exists(AgentsFile))
            {
                return new List<AgentEntry>();
            }
            return File.ReadAllLines(AgentsFile)
                .Where(l => l.Length > 0)
                .Select(l => l.Split('\t'))
                .Select(f => new AgentEntry
                {
                    Identity = f[0],
                    Enabled = bool.Parse(f[1]),
                    TransportAgentFactory = f[2],
                    AssemblyPath = f[3],
                    Priority = int.Parse(f[4], CultureInfo.InvariantCulture)
                })
                .ToList();
        }

        private static void Save(List<AgentEntry> pAgents)
        {
            Directory.CreateDirectory(StandInSettings.StateDirectory);
            File.WriteAllLines(AgentsFile, pAgents.Select(a => string.Join("\t", a.Identity, a.Enabled, a.TransportAgentFactory,
                a.AssemblyPath, a.Priority.ToString(CultureInfo.InvariantCulture))));
        }
    }
}
