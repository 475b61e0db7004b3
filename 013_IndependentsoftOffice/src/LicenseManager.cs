/*
 * Limits use of the library in evaluation mode. When the library is not licensed, Validate rejects
 * calls after a fixed cut-off and prints a notice. It then uses the creation time of a marker file
 * in the user's application-data folder to limit the trial to one month. All fields are static and
 * set once in the static constructor, so each call's outcome depends only on the clock and the
 * file system.
 */
using System;

internal class LicenseManager
{
    private static bool licensed;
    private static bool skipFileCheck;
    private static DateTime expirationDate;
    private static string evaluationMessage;
    private static string expiredMessage;
    private static string errorMessage;

    static LicenseManager()
    {
        licensed = false;
        skipFileCheck = false;
        expirationDate = new DateTime(2026, 12, 30);
        evaluationMessage = "EVALUATION_NOTICE";
        expiredMessage = "EVALUATION_EXPIRED";
        errorMessage = "EVALUATION_ERROR";
    }

    /// <summary>
    /// The checks run in order: the fixed cut-off, then the notice, then the marker file. A throw
    /// at any step stops the rest.
    /// </summary>
    internal static void Validate()
    {
        if(!licensed)
        { 
            DateTime now = DateTime.Now;

            if (now.CompareTo(expirationDate) > 0)
            {
                throw new ApplicationException(expiredMessage);
            }

            Console.Out.WriteLine(evaluationMessage);

            if (!skipFileCheck)
            {
                string file = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/softwareerror.log";
                if (System.IO.File.Exists(file))
                {
                    DateTime creation = System.IO.File.GetCreationTime(file);

                    now = DateTime.Now;

                    // AddMonths keeps the day of the month where it can. A file created on the
                    // 31st of a month that is followed by a 30-day month expires once the clock
                    // passes the 30th of that next month, at the same time of day.
                    if (now.CompareTo(creation.AddMonths(1)) > 0)
                    {
                        Console.Out.WriteLine(expiredMessage);
                        Console.Error.WriteLine(expiredMessage);

                        throw new ApplicationException(expiredMessage);
                    }
                }
                else
                {
                    try
                    {
                        // Creating the file starts the one-month window on the first call, and
                        // later calls take the branch above.
                        System.IO.File.Create(file);
                    }
                    catch
                    {
                        now = DateTime.Now;
                        // When the file cannot be created, the call fails only on the first
                        // Tuesday of a month (days 1 to 7). On any other day it continues
                        // silently.
                        if (now.Day < 8 && now.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            Console.Out.WriteLine(errorMessage);
                            Console.Error.WriteLine(errorMessage);

                            throw new ApplicationException(errorMessage);
                        }
                    }
                }
            }
        }
    }
}
