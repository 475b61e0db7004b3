using System;
using System.IO;
using System.Management;
using System.Security;
using System.Globalization;
using System.Diagnostics;
using System.Security.Permissions;
using System.Text.RegularExpressions;

namespace Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Diagnostics
{
    /// <summary> Process abstraction for extra functionality </summary>
    public class ProcessEx : Process
    {
        #region Constants
        /// <summary>
        /// 10485760 = 10 * 1024 * 1024. This is the initial capacity of each capture stream, not a
        /// size limit; the stream grows beyond it.
        /// </summary>
        private const int cMaxMemorySize = 10485760;   // 10 MB
        const string cPowerShellPath = @"C:\Windows\System32\WindowsPowerShell\v1.0\powershell.exe";
        const string cVisualBasicScriptPath = @"C:\Windows\System32\cscript";

        /// <summary>
        /// The 5-second match timeout bounds regex time on hostile file names. This pattern matches
        /// names ending in .ps, .ps1 or .ps2.
        /// </summary>
        static readonly Regex cPowershellRegex = new Regex(@"[a-zA-Z0-9]+\.ps[1-2]?$", RegexOptions.Compiled, new TimeSpan(0, 0, 5));
        static readonly Regex cVBScriptRegex = new Regex(@"[a-zA-Z0-9]+\.vbs$", RegexOptions.Compiled, new TimeSpan(0, 0, 5));
        #endregion // Constants

        #region Instance Members
        private MemoryStream m_MemoryError;
        private StreamWriter m_SmartError;
        private MemoryStream m_MemoryOutput;
        private StreamWriter m_SmartOutput;
        private bool m_UsingAsyncRead;

        /// <summary>
        ///   starts information about the process
        /// </summary>
        public new ProcessStartInfo StartInfo
        {
            get { return base.StartInfo; }
            // Setting StartInfo rewrites script files into an interpreter call before storing, and
            // the value passed in is changed in place.
            set
            {
                HandleScripts(value);
                base.StartInfo = value;
            }
        }
        #endregion // Instance Members

        #region IDisposable Members
        /// <summary>
        ///   Disposes instance
        /// </summary>
        /// <param name = "pDisposing">indicator if object is disposing</param>
        [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void Dispose(bool pDisposing)
        {
            // Async reads are cancelled before the streams are disposed, so no event handler
            // writes to a disposed writer.
            if (m_UsingAsyncRead)
            {
                CancelErrorRead();
                CancelOutputRead();
                m_UsingAsyncRead = false;
            }

            if (pDisposing)
            {
                if (m_MemoryError != null) m_MemoryError.Dispose();
                if (m_MemoryOutput != null) m_MemoryOutput.Dispose();
                if (m_SmartError != null) m_SmartError.Dispose();
                if (m_SmartOutput != null) m_SmartOutput.Dispose();
            }

            base.Dispose(pDisposing);
        }

        #endregion // IDisposable Members

        private static void HandleScripts(ProcessStartInfo pStartInfo)
        {
            // Quotes are removed because the name is re-quoted inside the interpreter's arguments.
            string filename = pStartInfo.FileName.Trim('"');
            string arguments = pStartInfo.Arguments;

            if (IsPowerShellScript(filename))
            {
                pStartInfo.FileName = cPowerShellPath;
                // Example: "a.ps1" with "x" runs powershell.exe -Noninteractive -NoProfile -File
                // "a.ps1" x.
                pStartInfo.Arguments = string.Format(CultureInfo.InvariantCulture, "-Noninteractive -NoProfile -File \"{0}\" {1}", filename, arguments);
            }
            else if (IsVisualBasicScript(filename))
            {
                pStartInfo.FileName = cVisualBasicScriptPath;
                pStartInfo.Arguments = string.Format(CultureInfo.InvariantCulture, "//nologo \"{0}\" {1}", filename, arguments);
            }
        }


        /// <summary>
        ///   Starts process, if the optional parameter (pUseSmartStreams) is specified then an improved asyncronous stream handling is activated. 
        /// </summary>
        /// <param name = "pUseSmartStreams">Indicates if smart streams should be used</param>
        public bool Start(bool pUseSmartStreams)
        {
            if (pUseSmartStreams)
            {
                // Smart streams need redirected output and error and no shell execute; otherwise
                // BeginOutputReadLine would throw after the process has already started.
                if (StartInfo.UseShellExecute || StartInfo.RedirectStandardOutput == false
                    || StartInfo.RedirectStandardError == false)
                {
                    throw new InvalidOperationException("When using smart streams, redirection of output and error stream must be enabled and shell execute disabled.");
                }
            }

            bool result = base.Start();

            if (!(pUseSmartStreams && result))
                return result;
            
            // Buffers are created only after a successful start, so a failed start allocates
            // nothing.
            m_MemoryError = new MemoryStream(cMaxMemorySize);
            m_MemoryOutput = new MemoryStream(cMaxMemorySize);
            m_SmartError = new StreamWriter(m_MemoryError);
            m_SmartOutput = new StreamWriter(m_MemoryOutput);

            // A null Data marks end of stream; it is written as an empty line.
            ErrorDataReceived += (_, args) => m_SmartError.WriteLine(args.Data ?? string.Empty);
            OutputDataReceived += (_, args) => m_SmartOutput.WriteLine(args.Data ?? string.Empty);
            // Until Exited fires, the positions sit at the end, so anyone reading the streams must
            // wait for exit.
            Exited += (_, _) => {
                // After process exits seek back so that the StandardError and StandardOutput can be read
                m_MemoryError.Seek(0, SeekOrigin.Begin);
                m_MemoryOutput.Seek(0, SeekOrigin.Begin);
            };

            BeginOutputReadLine();
            BeginErrorReadLine();
            m_UsingAsyncRead = true;
            return true;
        }

        /// <summary>
        ///   Starts a process associated with this object without using smart streams
        /// </summary>
        /// <param name = "pStartInfo">Process information</param>
        public static ProcessEx Start(ProcessStartInfo pStartInfo)
        {
            // The null check comes after construction, so on null input the new instance is never
            // started or disposed.
            var process = new ProcessEx();
            if (pStartInfo == null)
            {
                throw new ArgumentNullException(nameof(pStartInfo));
            }

            // Going through the StartInfo setter applies the script rewriting.
            process.StartInfo = pStartInfo;
            if (!process.Start())
            {
                return null;
            }

            return process;

        }

        /// <summary>
        ///   Starts a process associated with this object without using smart streams
        /// </summary>
        /// <param name = "pStartInfo">Process information</param>
        /// <param name = "pUseSmartStreams">Indicates if smart streams should be used</param>
        public static ProcessEx Start(ProcessStartInfo pStartInfo, bool pUseSmartStreams)
        {
            var process = new ProcessEx();
            if (pStartInfo == null)
            {
                throw new ArgumentNullException(nameof(pStartInfo));
            }

            process.StartInfo = pStartInfo;
            if (!process.Start(pUseSmartStreams))
            {
                return null;
            }

            return process;
        }

        /// <summary>
        ///   Starts a process associated with this object without using smart streams
        /// </summary>
        /// <param name = "pFileName">File to execute</param>
        public static ProcessEx Start(string pFileName)
        {
            return Start(new ProcessStartInfo(pFileName));
        }

        /// <summary>
        ///   Starts a process associated with this object
        /// </summary>
        /// <param name = "pFileName">File name</param>
        /// <param name = "pArguments">Arguments for the process</param>
        public static ProcessEx Start(string pFileName, string pArguments)
        {
            return Start(new ProcessStartInfo(pFileName, pArguments));
        }

        /// <summary>
        /// Starts the specified p file name.
        /// </summary>
        /// <param name="pFileName">Name of the p file.</param>
        /// <param name="pUserName">Name of the p user.</param>
        /// <param name="pPassword">The p password.</param>
        /// <param name="pDomain">The p domain.</param>
        /// <returns></returns>
        public static ProcessEx Start(string pFileName, string pUserName, SecureString pPassword, string pDomain)
        {
            // Running as another user needs UseShellExecute false.
            return Start(new ProcessStartInfo(pFileName)
                {
                    UserName = pUserName,
                    Password = pPassword,
                    Domain = pDomain,
                    UseShellExecute = false
                }
            );
        }

        /// <summary>
        /// Starts the specified p file name.
        /// </summary>
        /// <param name="pFileName">Name of the p file.</param>
        /// <param name="pArguments">The p arguments.</param>
        /// <param name="pUserName">Name of the p user.</param>
        /// <param name="pPassword">The p password.</param>
        /// <param name="pDomain">The p domain.</param>
        /// <returns></returns>
        public static ProcessEx Start(string pFileName, string pArguments, string pUserName, SecureString pPassword, string pDomain)
        {
            return Start(new ProcessStartInfo(pFileName, pArguments)
                {
                    UserName = pUserName,
                    Password = pPassword,
                    Domain = pDomain,
                    UseShellExecute = false
                }
            );
        }

        /// <summary>
        /// Determines whether [is power shell script] [the specified p filename].
        /// </summary>
        /// <param name="pFilename">The p filename.</param>
        /// <returns>
        ///   <c>true</c> if [is power shell script] [the specified p filename]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPowerShellScript(string pFilename)
        {
            if (string.IsNullOrEmpty(pFilename))
                return false;
            return cPowershellRegex.IsMatch(pFilename);
        }

        /// <summary>
        /// Determines whether [is visual basic script] [the specified p filename].
        /// </summary>
        /// <param name="pFilename">The p filename.</param>
        /// <returns>
        ///   <c>true</c> if [is visual basic script] [the specified p filename]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsVisualBasicScript(string pFilename)
        {
            if (string.IsNullOrEmpty(pFilename))
                return false;
            return cVBScriptRegex.IsMatch(pFilename);
        }

    }

}
