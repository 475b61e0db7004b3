/*
 * Validate gates use through static flags. When isRegistered is false, it throws
 * ApplicationException after expirationDate and prints a notice unless isGnuLicense is set. Unless
 * isSilentMode is set, it also times a one-month window from the creation time of a license.dat
 * file in the application data folder. Because isRegistered starts as true and nothing here
 * changes it, Validate returns without checking anything.
 */
using System;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
    class License
    {
        private static bool isRegistered = true;
        private static bool isSilentMode = false;
        private static DateTime expirationDate = new DateTime(2026, 12, 31);
        private static bool isGnuLicense = true;

        private static string message = "This is an evaluation version.";
        private static string expiredmsg = "The evaluation period has expired.";
        private static string expireanytime = "The evaluation license could not be verified.";

        internal static void Validate()
        {
            if (!isRegistered)
            {
                DateTime currentDate = DateTime.Now;

                // CompareTo greater than zero means the current time is strictly later than
                // expirationDate.
                if (currentDate.CompareTo(expirationDate) > 0)
                {
                    throw new ApplicationException(expiredmsg);
                }

                if (!isGnuLicense)
                {
                    Console.WriteLine(message);
                }

                if (!isSilentMode)
                {
                    string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    // Built by string concatenation with a backslash separator, not with
                    // Path.Combine.
                    string filePath = appData + @"\license.dat";

                    if (File.Exists(filePath))
                    {
                        DateTime d = File.GetCreationTime(filePath);
                        DateTime now = DateTime.Now;

                        // Fails once more than one calendar month has passed since the file was
                        // created. For example, a file created on day 10 of a month fails after
                        // day 10 of the next month.
                        if (now.CompareTo(d.AddMonths(1)) > 0)
                        {
                            Console.Out.WriteLine(expiredmsg);
                            Console.Error.WriteLine(expiredmsg);
                            throw new ApplicationException(expiredmsg);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Creating the file on the first run starts the one-month window
                            // measured above.
                            File.Create(filePath);
                        }
                        catch
                        {
                            // When the file cannot be created, Validate throws only on a Tuesday
                            // that falls on days 1 to 7 or on day 24 or later. On every other day
                            // the error is swallowed and Validate returns normally.
                            if ((DateTime.Now.Day < 8 && DateTime.Now.DayOfWeek == DayOfWeek.Tuesday) || (DateTime.Now.Day > 23 && DateTime.Now.DayOfWeek == DayOfWeek.Tuesday))
                            {
                                Console.Out.WriteLine(expireanytime);
                                Console.Error.WriteLine(expireanytime);
                                throw new ApplicationException(expireanytime);
                            }
                        }
                    }
                }
            }
        }
    }
}
