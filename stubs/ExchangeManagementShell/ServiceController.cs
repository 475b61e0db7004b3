// Stand-in for System.ServiceProcess' ServiceController: the Exchange transport services, whose state is kept in services.log under the stand-in's state folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ExchangeStandIn;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4
    }

    /// <summary>
    /// The stand-in knows the two transport services. Each stop or start is appended to
    /// services.log as "name&lt;TAB&gt;status"; the last line for a service is its status, and a
    /// service without a line is running.
    /// </summary>
    public class ServiceController : IDisposable
    {
        private static readonly string[] cServiceNames = { "MSExchangeTransport", "MSExchangeFrontEndTransport" };

        public static string ServicesLog => Path.Combine(StandInSettings.StateDirectory, "services.log");

        public ServiceController(string pServiceName)
        {
            if (!cServiceNames.Contains(pServiceName))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Service {0} was not found on computer '.'.", pServiceName));
            }
            ServiceName = pServiceName;
        }

        public string ServiceName { get; }

        public ServiceControllerStatus Status
        {
            get
            {
                if (!File.Exists(ServicesLog))
                {
                    return ServiceControllerStatus.Running;
                }
                string lLast = File.ReadAllLines(ServicesLog).LastOrDefault(l => l.StartsWith(ServiceName + "\t", StringComparison.Ordinal));
                return lLast == null
                    ? ServiceControllerStatus.Running
                    : (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), lLast.Substring(ServiceName.Length + 1));
            }
        }

        public static ServiceController[] GetServices(string pMachineName)
        {
            return cServiceNames.Select(n => new ServiceController(n)).ToArray();
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Cannot stop {0}: it is not running.", ServiceName));
            }
            Record(ServiceControllerStatus.Stopped);
        }

        public void Start()
        {
            if (Status == ServiceControllerStatus.Running)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Cannot start {0}: it is already running.", ServiceName));
            }
            Record(ServiceControllerStatus.Running);
        }

        /// <summary>Stop and start finish at once here, so the wanted status is there or the wait times out.</summary>
        public void WaitForStatus(ServiceControllerStatus pDesiredStatus, TimeSpan pTimeout)
        {
            if (Status != pDesiredStatus)
            {
                throw new System.TimeoutException(string.Format(CultureInfo.InvariantCulture, "{0} did not reach {1}.", ServiceName, pDesiredStatus));
            }
        }

        private void Record(ServiceControllerStatus pStatus)
        {
            Directory.CreateDirectory(StandInSettings.StateDirectory);
            File.AppendAllText(ServicesLog, ServiceName + "\t" + pStatus + Environment.NewLine);
        }

        public void Dispose()
        {
        }
    }
}
