// Stand-in setting: where the Exchange stand-in (management shell, transport services) keeps its state.
using System;
using System.IO;

namespace ExchangeStandIn
{
    public static class StandInSettings
    {
        /// <summary>Environment variable that names the state folder.</summary>
        public const string StateDirectoryVariable = "EXCHANGE_STANDIN_DIR";

        /// <summary>The folder the variable names, else exchange-standin under the temp folder.</summary>
        public static string StateDirectory
        {
            get
            {
                string lDirectory = Environment.GetEnvironmentVariable(StateDirectoryVariable);
                return string.IsNullOrEmpty(lDirectory) ? Path.Combine(Path.GetTempPath(), "exchange-standin") : lDirectory;
            }
        }
    }
}
