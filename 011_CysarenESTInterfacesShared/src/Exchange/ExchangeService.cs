/*
 * Controls the Exchange transport Windows services on the local machine and reads Exchange's
 * install folder and CLR version from the registry. Stopping goes through StopMsExchangeService,
 * which falls back to killing processes named after the service and then stopping once more;
 * starting logs and then waits for Running. The front-end transport service is touched only when
 * it is installed, while the main transport service is used without that check. WorkingDirectory
 * caches the folder of the transport service's executable on first read.
 */
namespace Cysaren.EST.Interfaces.Shared.Exchange {
    using System;
    using System.Linq;

    public static class ExchangeService {
        #region Fields

        private const string cLocalMachine = ".";
        private const string cExchangeTransportServiceName = "MSExchangeTransport";
        private const string cExchangeFrontEndTransport = "MSExchangeFrontEndTransport";
        /// <summary>
        /// Wait limit for both stop and start; WaitForStatus throws a timeout exception after 30
        /// 000 ms, and on stop that exception triggers the kill fallback.
        /// </summary>
        private const int cServiceActTimeout = 30 * 1000;
        private static string m_ExchangeWorkingDir;

        public static string WorkingDirectory {
            get {
                // Null and empty both trigger a lookup, so an empty result is looked up again on
                // every read; a lookup that throws caches nothing.
                if (string.IsNullOrEmpty(m_ExchangeWorkingDir)) {
                    m_ExchangeWorkingDir = FindExchangeServerWorkingDir();
                }

                return m_ExchangeWorkingDir;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only this service is checked for presence; the main transport methods skip the check, so
        /// an absent service makes ServiceController throw InvalidOperationException.
        /// </summary>
        public static void StopMsExchangeFrontEndTransportService() {
            if (IsServiceInstalled(cExchangeFrontEndTransport, cLocalMachine)) {
                StopMsExchangeService(cExchangeFrontEndTransport);
            }
        }

        public static void StopMsExchangeTransportService() {
            StopMsExchangeService(cExchangeTransportServiceName);
        }

        public static void StopMsExchangeService(string pServiceName) {
            Console.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.ExchangeService_StoppingExchangeService_Info, pServiceName));
            try {
                // Any failure, including a 30-second stop timeout, leads to a kill and one more
                // stop attempt whose exception propagates to the caller.
                StopService(pServiceName);

            } catch (Exception) {
                Kill(pServiceName);
                StopService(pServiceName);
            }
        }

        public static void StartMsExchangeFrontEndTransportService() {
            if (IsServiceInstalled(cExchangeFrontEndTransport, cLocalMachine)) {
                StartService(cExchangeFrontEndTransport);
            }
        }

        public static void StartMsExchangeTransportService() {
            StartService(cExchangeTransportServiceName);
        }

        private static void StopService(string pServiceName) {
            using (System.ServiceProcess.ServiceController serviceController = new System.ServiceProcess.ServiceController(pServiceName)) {
                // StopPending counts as done, so a stop already in progress returns at once
                // without waiting for Stopped.
                if (serviceController.Status != System.ServiceProcess.ServiceControllerStatus.Stopped &&
                    serviceController.Status != System.ServiceProcess.ServiceControllerStatus.StopPending) {
                    serviceController.Stop();
                    serviceController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(cServiceActTimeout));
                }
            }
        }

        private static void StartService(string pServiceName) {
            Console.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.ExchangeService_StartingExchangeService_Info, pServiceName));
            using (System.ServiceProcess.ServiceController serviceController = new System.ServiceProcess.ServiceController(pServiceName)) {
                // Likewise, StartPending returns at once without waiting for Running.
                if (serviceController.Status != System.ServiceProcess.ServiceControllerStatus.Running &&
                    serviceController.Status != System.ServiceProcess.ServiceControllerStatus.StartPending) {
                    serviceController.Start();
                    serviceController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(cServiceActTimeout));
                }
            }
        }

        private static void Kill(string pProcessName) {
            // Matches processes whose name equals the service name; when none match, nothing is
            // killed.
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName(pProcessName)) {
                process.Kill();
            }
        }

        public static string FindExchangeServerWorkingDir() {
            // Example: an ImagePath of "D:\Ex\Bin\svc.exe" loses its quotes and yields D:\Ex\Bin.
            return System.IO.Path.GetDirectoryName(GetPathOfService(cExchangeTransportServiceName));
        }


        public static ExchangeClrVersion GetExchangeClrVersion() {
            // The Exchange v15 uninstall key being present means Clr4; every other case, including
            // no Exchange at all, falls through to Clr2.
            if (CysarenUtilsReplacement.ExtensionMethods.RegistryWOW6432.RegPath64Exists(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft Exchange v15")) {
                return ExchangeClrVersion.Clr4;
            }

            return ExchangeClrVersion.Clr2;
        }

        private static string GetPathOfService(string pServiceName) {
            using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + pServiceName)) {
                if (regkey == null) {
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The no service with name '{0}' installed.", pServiceName));
                }

                // A missing ImagePath value becomes an empty string; Trim strips double quotes
                // only at the two ends.
                return regkey.GetValue("ImagePath", string.Empty).ToString().Trim('"');
            }
        }

        public static bool IsServiceInstalled(string pServiceName, string pMachineName = cLocalMachine) {
            // Enumerates every service on the machine and matches ServiceName exactly and
            // case-sensitively, not display names.
            return System.ServiceProcess.ServiceController.GetServices(pMachineName).Any(x => x.ServiceName == pServiceName);
        }

        #endregion
    }
}
