/*
 * Enforces an evaluation period: unless fullVersion is set, CheckLicense counts whole days from
 * today to buildDate plus evaluationDays. After that date, every call writes a message to standard
 * output, standard error and Trace, then throws LicenseExpiredException. Before it, only the first
 * call prints anything: a warning when warningDays or fewer remain, and a plainer notice
 * otherwise. Describe and BuildVersion build the prefix shared by all the messages.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Thrown when the evaluation period has expired.
    /// </summary>
    public class LicenseExpiredException : Exception
    {
        internal LicenseExpiredException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Evaluation check: announces the remaining evaluation time once and throws
    /// once the evaluation period has passed.
    /// </summary>
    internal class License
    {
        private static bool fullVersion = false;
        private static DateTime buildDate = new DateTime(2026, 8, 14);
        private static int evaluationDays = 90;
        private static int warningDays = 14;
        /// <summary>
        /// Set atomically by the first non-expired call, so the notice prints once even when calls
        /// run concurrently.
        /// </summary>
        private static int announced;

        private static string productName = "Spreadsheet .NET";

        public License()
        {
        }

        internal static void CheckLicense()
        {
            if (fullVersion) return;

            DateTime expires = buildDate.AddDays(evaluationDays);
            // Compares dates only. An expiry yesterday gives -1 and the exception; an expiry today
            // gives 0 and a warning.
            int remaining = (int)(expires.Date - DateTime.Now.Date).TotalDays;

            if (remaining < 0)
            {
                string message = Describe() + " expired on " + expires.ToString("yyyy-MM-dd") +
                                 ". Please order a license at www.vendor.example.";
                Console.Out.WriteLine(message);
                Console.Error.WriteLine(message);
                Trace.WriteLine(message);
                throw new LicenseExpiredException(message);
            }

            if (Interlocked.Exchange(ref announced, 1) != 0) return;

            string units = remaining == 1 ? " day" : " days";
            // With warningDays at 14, 0 to 14 remaining days reach all three outputs, while more
            // days reach only standard output and Trace.
            if (remaining <= warningDays)
            {
                string warning = Describe() + " expires in " + remaining + units + ", on " +
                                 expires.ToString("yyyy-MM-dd") + ". Please order a license at www.vendor.example.";
                Console.Out.WriteLine(warning);
                Console.Error.WriteLine(warning);
                Trace.WriteLine(warning);
            }
            else
            {
                string notice = Describe() + ", expires " + expires.ToString("yyyy-MM-dd") + " (" + remaining + units +
                                " left). www.vendor.example.";
                Console.Out.WriteLine(notice);
                Trace.WriteLine(notice);
            }
        }

        private static string Describe()
        {
            return productName + " " + BuildVersion() + " evaluation version";
        }

        /// <summary>
        /// Formats the assembly version as major.minor.build; any exception while reading it yields
        /// "unknown".
        /// </summary>
        private static string BuildVersion()
        {
            try
            {
                Version v = typeof(License).Assembly.GetName().Version;
                return v.Major + "." + v.Minor + "." + v.Build;
            }
            catch
            {
                return "unknown";
            }
        }
    }
}
