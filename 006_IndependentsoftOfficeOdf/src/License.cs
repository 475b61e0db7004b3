/*
 * Enforces an evaluation period. CheckLicense adds the evaluation length to a compiled-in build
 * date and counts the days left. Once that count is negative it throws LicenseExpiredException;
 * otherwise it prints a notice of the remaining time, but only on the first call that is not
 * expired. Describe and BuildVersion build the product text used in each message.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

namespace Independentsoft.Office.Odf
{
    // Compiled time-bomb trial limit (no license data).
    internal class License
    {
	    private static bool fullVersion = false;
	    private static DateTime buildDate = new DateTime(2026, 8, 14);
	    private static int evaluationDays = 90;
	    private static int warningDays = 14;
	    private static string productName = "ODF .NET";
        /// <summary>
        /// Set to 1 by the first call that is not expired. Interlocked.Exchange makes the
        /// check-and-set atomic, so concurrent callers print the notice at most once.
        /// </summary>
        private static int announced;

        internal static void CheckLicense()
        {
            if (fullVersion)
            {
                return;
            }

            DateTime expiry = buildDate.AddDays(evaluationDays);
            // Both sides are truncated to dates, so remaining counts whole calendar days. On the
            // expiry day itself it is 0 and the check still passes.
            int remaining = (int)expiry.Date.Subtract(DateTime.Now.Date).TotalDays;

            // Expiry is checked before the announced flag, so an expired build throws on every
            // call, not only the first.
            if (remaining < 0)
            {
                string message = Describe() + " expired on " + expiry.ToString("yyyy-MM-dd") + ". Please order a license at www.independentsoft.example.";
                Console.Out.WriteLine(message);
                Console.Error.WriteLine(message);
                Trace.WriteLine(message);
                throw new LicenseExpiredException(message);
            }

            if (Interlocked.Exchange(ref announced, 1) != 0)
            {
                return;
            }

            string plural = remaining == 1 ? " day" : " days";
            // Example: with 14 warning days, 14 days remaining writes the warning to standard
            // output, standard error and the trace. 15 days remaining writes the shorter notice to
            // standard output and the trace only.
            if (remaining <= warningDays)
            {
                string message = Describe() + " expires in " + remaining.ToString() + plural + ", on " + expiry.ToString("yyyy-MM-dd") + ". Please order a license at www.independentsoft.example.";
                Console.Out.WriteLine(message);
                Console.Error.WriteLine(message);
                Trace.WriteLine(message);
            }
            else
            {
                string message = Describe() + ", expires " + expiry.ToString("yyyy-MM-dd") + " (" + remaining.ToString() + plural + " left). www.independentsoft.example.";
                Console.Out.WriteLine(message);
                Trace.WriteLine(message);
            }
        }

        private static string Describe()
        {
            return productName + " " + BuildVersion() + " evaluation version";
        }

        private static string BuildVersion()
        {
            // Falls back to "unknown" if reading the assembly version throws, so building a
            // message never fails.
            try
            {
                Version v = typeof(License).Assembly.GetName().Version;
                return v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString();
            }
            catch
            {
                return "unknown";
            }
        }
    }
}
