/*
 * Answers whether a switch appears on the process command line and what value it carries. The
 * private InstallContextEx parses Environment.GetCommandLineArgs once through
 * InstallContext.ParseCommandLine into a cached StringDictionary. ContainsParam, GetParamOption
 * and the Is...Param properties all look up that dictionary after stripping leading '/' and '-'
 * from the name asked for. The switch names are settable properties, and each lookup reads them at
 * call time, so changing one changes what the matching property tests.
 */
using System;
using System.Collections.Specialized;
using System.Configuration.Install;

namespace Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Utils
{
    public static class CommandLineParser
    {
        public static string CInstall { get; set; } = "/install";
        public static string CUninstall { get; set; } = "/uninstall";
        public static string CRestartService { get; set; } = "/restartservice";
        public static string CEnable { get; set; } = "/enable";
        public static string CDisable { get; set; } = "/disable";
        public static string CSilent { get; set; } = "/silent";
        public static string CDebug { get; set; } = "/debug";
        public static string CNoGui { get; set; } = "/noGUI";
        public static string CNoService { get; set; } = "/noservice";
        public static string CDemo { get; set; } = "/demo";
        public static string CNoSplash { get; set; } = "/NoSplash";
        public static string CpId { get; set; } = "/PID";
        public static string CAppName { get; set; } = "/AppName";
        public static string CServiceName { get; set; } = "/ServiceName";
        public static string CPassword { get; set; } = "/password";
        public static string CUsername { get; set; } = "/username";
        public static string CConfigure { get; set; } = "/configure";
        public static string CSystemTray { get; set; } = "/systemtray";
        public static string C64 { get; set; } = "/64";
        public static string CQuestionMark { get; set; } = "/?";
        public static string CHelp { get; set; } = "/help";
        public static string CHelpH { get; set; } = "/h";
        public static string CForce { get; set; } = "/force";

        /// <summary>
        /// Its constructor is private and it is never instantiated; only its static ArgumentPairs
        /// is used.
        /// </summary>
        private class InstallContextEx : InstallContext
        {
            static System.Collections.Specialized.StringDictionary m_CMDStringDictionary = null;
            private InstallContextEx()
            {
            }
            /// <summary>
            /// ArgumentPairs
            /// Return a list of all the command line arguments in order
            /// e.g. /param1 "value" /Param2 "value 2"
            /// Returns StringDictionary
            /// </summary>
            public static System.Collections.Specialized.StringDictionary ArgumentPairs
            {
                get
                {
                    // The first element of GetCommandLineArgs, the program path, is parsed too and
                    // becomes a key of its own.
                    if (m_CMDStringDictionary == null)
                    {
                        // Parsed once and cached for the process life; the leading '/' or '-' is
                        // stripped here, as Mono's ParseCommandLine keeps it, and that splits on '='.
                        m_CMDStringDictionary = System.Configuration.Install.InstallContext.ParseCommandLine(
                        Array.ConvertAll(System.Environment.GetCommandLineArgs(), pArg => pArg.TrimStart(new char[] { '/', '-' })));

                    }
                    return m_CMDStringDictionary;
                }
            }
        }

        public static bool ContainsParam(string pToCompare)
        {
            // TrimStart removes every leading '/' and '-', so "/force", "-force" and "--force" all
            // become "force". StringDictionary keys are case-insensitive, so CNoGui "/noGUI" also
            // matches "/nogui" on the command line. A null pToCompare throws.
            return InstallContextEx.ArgumentPairs.ContainsKey(pToCompare.TrimStart(new char[] { '/', '-' }));
        }
        public static bool ContainsHelpParam()
        {
            // True if any of "/?", "/help" or "/h" appears; "/?" is trimmed to "?" before the
            // lookup.
            return ContainsParam(CQuestionMark) || ContainsParam(CHelp) || ContainsParam(CHelpH);
        }

        [Obsolete("use Containsparam")]
        public static bool ParamEquals(string pToCompare)
        {
            return ContainsParam(pToCompare);
        }

        public static bool IsInstallParam
        {
            get
            {
                return ContainsParam(CInstall);
            }
        }

        public static bool IsUninstallParam
        {
            get
            {
                return ContainsParam(CUninstall);
            }
        }

        public static bool IsDebugParam
        {
            get
            {
                return ContainsParam(CDebug);
            }
        }


        /// <summary>
        /// Returns the value stored for the switch, or null when the switch is absent. For the
        /// argument "-PID=42", trimming gives "PID=42", which is split into key "PID" and value
        /// "42", so GetParamOption("/pid") returns "42".
        /// </summary>
        public static string GetParamOption(string pParam)
        {
            string vParamToSearch = pParam.TrimStart(new char[] { '/', '-' });
            if (InstallContextEx.ArgumentPairs.ContainsKey(vParamToSearch))
            {
                return InstallContextEx.ArgumentPairs[vParamToSearch];
            }
            else
            {
                return null;
            }
        }
    }
}
