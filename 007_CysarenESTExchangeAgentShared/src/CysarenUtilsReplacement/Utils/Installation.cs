/*
 * Console helpers for setting up the program: rerunning the entry executable with typed arguments,
 * starting external programs, and registering or unregistering an assembly for COM through
 * RegistrationServices. ParseArgsForRegsiteringAssembly ties CommandLineParser to RegisterAssembly
 * and registers the entry assembly with its code base when /install is present. RegisterAssembly
 * and UnRegisterAssembly pick the entry assembly when given no path or its own path, and otherwise
 * load the file with Assembly.LoadFrom. Both print which assembly they act on before calling
 * RegistrationServices.
 */
using System;
using System.Reflection;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Remoting.Channels;
using System.Diagnostics;
using System.Globalization;
using System.Security.Principal;
using System.IO;

using Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.IO;
using Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Utils;

namespace Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Utils
{
    public static class Installation
    {
        #region ParseArgs
        public static void ConsoleAskForOption()
        {
            Console.Write("Please enter the option: ");
            // Empty input or end of input (null) does nothing. Otherwise the text is passed
            // unparsed as the argument string for a new, hidden run of this same executable. The
            // call blocks until that run exits, then waits for one more line before returning.
            string vCommandLine = Console.ReadLine();

            if (!string.IsNullOrEmpty(vCommandLine))
            {
                Files.Exec(Assembly.GetEntryAssembly().Location, vCommandLine, int.MaxValue, true);
                Console.ReadLine();
            }
        }
        #endregion

        #region Helper
        /// <summary>
        /// execute a file
        /// </summary>
        /// <param name="pFile">file to execute</param>
        /// <param name="pParams">parameters for the file</param>
        /// <returns></returns>
        public static int ExecCode(string pFile, string pParams)
        {
            return ExecCode(pFile, pParams, int.MaxValue);
        }
        /// <summary>
        /// Behaves like Files.ExecCode. It returns 0 on success, on timeout or when not waiting,
        /// and -1 when no process started, and it kills a process still running after a timeout in
        /// the finally block.
        /// </summary>
        public static int ExecCode(string pFile, string pParams, int pWaitForFinishInMilisec, bool pHideWindow = true)
        {
            ProcessEx vProcessEx = null;

            if (string.IsNullOrEmpty(pFile) || pFile.Equals("open", StringComparison.Ordinal))
            {
                vProcessEx = ProcessEx.Start(pParams);
                return 0;

            }

            bool vIsStarted = false;
            try
            {
                vProcessEx = new ProcessEx();
                vProcessEx.StartInfo = new ProcessStartInfo(pFile, pParams ?? string.Empty);
                vProcessEx.StartInfo.UseShellExecute = true;
                if (pHideWindow)
                {
                    vProcessEx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }
                vProcessEx.StartInfo.WorkingDirectory = Path.GetDirectoryName(pFile);
                vIsStarted = vProcessEx.Start();

                if (!vIsStarted)
                {
                    return -1;
                }

                if (pWaitForFinishInMilisec != 0)
                {
                    if (!vProcessEx.WaitForExit(pWaitForFinishInMilisec))
                    {
                        //timeout...
                        return 0;
                    }
                    return vProcessEx.ExitCode;
                }
                return 0;
            }
            finally
            {
                if (vIsStarted && pWaitForFinishInMilisec != 0 && !vProcessEx.HasExited)
                {
                    vProcessEx.Kill();
                }
                vProcessEx.Dispose();
            }
        }

        #endregion

        #region RegisterAssembly

        /// <summary>
        /// register this exe file in windows
        /// </summary>
        /// <param name="pAssemblyFile"></param>
        /// <returns></returns>
        public static bool RegisterAssembly(string pAssemblyFile, bool pCodeBaseOption)
        {
            Assembly vAssembly;
            // The path match ignores case, so the entry assembly's own path in any casing selects
            // the already loaded entry assembly instead of loading the file again.
            if (string.IsNullOrEmpty(pAssemblyFile) || Assembly.GetEntryAssembly().Location.Equals(pAssemblyFile, StringComparison.OrdinalIgnoreCase))
            {
                vAssembly = Assembly.GetEntryAssembly();
            }
            else
            {
                vAssembly = Assembly.LoadFrom(pAssemblyFile);
            }
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Registering assembly '{0}' ...", vAssembly.Location));

            RegistrationServices vRegistrationServices = new RegistrationServices();

            // SetCodeBase also records the assembly's file location in the registry, as regasm
            // /codebase does. The result is true when RegistrationServices registered types from
            // the assembly.
            if (pCodeBaseOption)
            {
                return vRegistrationServices.RegisterAssembly(vAssembly, AssemblyRegistrationFlags.SetCodeBase);
            }
            else
            {
                return vRegistrationServices.RegisterAssembly(vAssembly, AssemblyRegistrationFlags.None);
            }
        }

        /// <summary>
        /// unregister this exe file in windows
        /// </summary>
        /// <param name="pAssemblyFile"></param>
        /// <returns></returns>
        public static bool UnRegisterAssembly(string pAssemblyFile)
        {
            Assembly vAssembly;
            // Unlike RegisterAssembly, this comparison is case-sensitive, so a path that differs
            // only in letter case goes through Assembly.LoadFrom.
            if (string.IsNullOrEmpty(pAssemblyFile) || Assembly.GetEntryAssembly().Location.Equals(pAssemblyFile, StringComparison.Ordinal))
            {
                vAssembly = Assembly.GetEntryAssembly();
            }
            else
            {
                vAssembly = Assembly.LoadFrom(pAssemblyFile);
            }
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Unregistering assembly '{0}' ...", vAssembly.Location));

            RegistrationServices vRegistrationServices = new RegistrationServices();

            return vRegistrationServices.UnregisterAssembly(vAssembly);
        }

        /// <summary>
        /// this exe file is called with params -install 
        /// with this method we can register this exe file
        /// </summary>
        public static void ParseArgsForRegsiteringAssembly()
        {
            // The switch is looked up anywhere among the arguments, not only in first place. The
            // bool from RegisterAssembly is not checked, so the success message prints whenever no
            // exception is thrown. Any exception is written to the console instead of propagating.
            if (CommandLineParser.IsInstallParam)
            {
                try
                {
                    RegisterAssembly(null, true);
                    Console.WriteLine("Successfully registered!");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            else
            {
                Console.WriteLine("Error: use '/install' as first parameter for registering assembly!");
            }
        }

        #endregion
    }
}
