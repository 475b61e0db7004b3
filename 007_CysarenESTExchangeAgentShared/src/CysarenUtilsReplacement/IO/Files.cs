/*
 * Starts an external program through the shell and reports how it ended. ExecCode starts the file
 * hidden or not, with the file's directory as working directory, and waits up to the given
 * milliseconds. It returns the exit code, -1 when no process was started, or 0 when it did not
 * wait or timed out. Exec turns that into a bool that is true only for 0. An empty file name or
 * "open" instead hands pParams to ProcessEx.Start and returns 0 at once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

using System.Web;
using System.Configuration.Install;
using Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Diagnostics;


namespace Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.IO
{
    public static class Files
    {
        /// <summary>
        /// execute a file
        /// </summary>
        /// <param name="pFile">file to execute</param>
        /// <param name="pParams">parameters for the file</param>
        /// <param name="pWaitForFinishInMilisec">time to wait for this exe</param>
        /// <param name="pHideWindow">hide the output from user</param>
        /// <returns></returns>
        public static bool Exec(string pFile, string pParams, int pWaitForFinishInMilisec, bool pHideWindow = true)
        {
            return (ExecCode(pFile, pParams, pWaitForFinishInMilisec, pHideWindow) == 0);
        }

        public static int ExecCode(string pFile, string pParams)
        {
            // int.MaxValue milliseconds is about 24.8 days, so this overload in effect waits until
            // the program finishes.
            return ExecCode(pFile, pParams, int.MaxValue);
        }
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

                // A wait of 0 means start and return 0 without waiting, and the finally block then
                // leaves the process running.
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
                // A process still running after a timeout is killed here, so a timeout ends with
                // the program stopped and 0 returned. With a wait of 0 it is never killed.
                if (vIsStarted && pWaitForFinishInMilisec != 0 && !vProcessEx.HasExited)
                {
                    vProcessEx.Kill();
                }
                vProcessEx.Dispose();
            }
        }
   }
}
