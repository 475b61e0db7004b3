// Stand-in for System.Management.Automation (PowerShell's hosting API) as the setup tool calls it: commands, parameters, result objects.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Management.Automation
{
    /// <summary>An object written by a cmdlet: named properties with values.</summary>
    public class PSObject
    {
        public PSObject(IEnumerable<KeyValuePair<string, object>> pProperties)
        {
            Properties = new PSPropertyCollection(pProperties);
        }

        public PSPropertyCollection Properties { get; }
    }

    public class PSPropertyCollection
    {
        private readonly List<PSPropertyInfo> m_Properties;

        internal PSPropertyCollection(IEnumerable<KeyValuePair<string, object>> pProperties)
        {
            m_Properties = pProperties.Select(p => new PSPropertyInfo(p.Key, p.Value)).ToList();
        }

        /// <summary>Property names match ignoring case, as in the shell; an unknown name gives null.</summary>
        public PSPropertyInfo this[string pName] =>
            m_Properties.FirstOrDefault(p => string.Equals(p.Name, pName, StringComparison.OrdinalIgnoreCase));
    }

    public class PSPropertyInfo
    {
        public PSPropertyInfo(string pName, object pValue)
        {
            Name = pName;
            Value = pValue;
        }

        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>A switch such as -Confirm:$false.</summary>
    public struct SwitchParameter
    {
        public SwitchParameter(bool pIsPresent)
        {
            IsPresent = pIsPresent;
        }

        public bool IsPresent { get; }
    }

    /// <summary>A cmdlet that ran and failed.</summary>
    public class CmdletInvocationException : Exception
    {
        public CmdletInvocationException(string pMessage) : base(pMessage)
        {
        }
    }

    public class PSSnapInException : Exception
    {
        public PSSnapInException(string pMessage) : base(pMessage)
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    public class CommandParameter
    {
        public CommandParameter(string pName, object pValue)
        {
            Name = pName;
            Value = pValue;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public class CommandParameterCollection : Collection<CommandParameter>
    {
        public void Add(string pName, object pValue)
        {
            Add(new CommandParameter(pName, pValue));
        }
    }

    public class Command
    {
        public Command(string pCommandText)
        {
            CommandText = pCommandText;
        }

        public string CommandText { get; }

        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();

        /// <summary>The value of a parameter, or null when it is not given (names ignore case).</summary>
        internal object this[string pName] =>
            Parameters.FirstOrDefault(p => string.Equals(p.Name, pName, StringComparison.OrdinalIgnoreCase))?.Value;
    }

    public class CommandCollection : Collection<Command>
    {
    }

    /// <summary>The snap-ins a runspace is created with. The stand-in's cmdlets are always there, so added snap-ins are only recorded.</summary>
    public class RunspaceConfiguration
    {
        private readonly List<string> m_SnapIns = new List<string>();

        public static RunspaceConfiguration Create()
        {
            return new RunspaceConfiguration();
        }

        public void AddPSSnapIn(string pName, out PSSnapInException pWarning)
        {
            m_SnapIns.Add(pName);
            pWarning = null;
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(RunspaceConfiguration pConfiguration)
        {
            return new Runspace();
        }
    }

    public class Runspace : IDisposable
    {
        private bool m_Opened;

        public void Open()
        {
            m_Opened = true;
        }

        public Pipeline CreatePipeline()
        {
            if (!m_Opened)
            {
                throw new InvalidOperationException("The runspace is not open.");
            }
            return new Pipeline(this);
        }

        public void Dispose()
        {
            m_Opened = false;
        }
    }

    /// <summary>Runs its commands one after the other against the Exchange stand-in and returns what the last one wrote.</summary>
    public class Pipeline : IDisposable
    {
        internal Pipeline(Runspace pRunspace)
        {
            Runspace = pRunspace;
        }

        /// <summary>The runspace the pipeline was created in; its owner closes it.</summary>
        public Runspace Runspace { get; }

        public CommandCollection Commands { get; } = new CommandCollection();

        public Collection<PSObject> Invoke()
        {
            var lOutput = new Collection<PSObject>();
            foreach (Command lCommand in Commands)
            {
                lOutput = new Collection<PSObject>(ExchangeStandIn.TransportAgentCmdlets.Run(lCommand).ToList());
            }
            return lOutput;
        }

        public void Dispose()
        {
        }
    }
}
