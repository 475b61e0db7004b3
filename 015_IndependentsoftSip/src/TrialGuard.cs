/*
 * Gates use of the program by time. CheckExpiry sets StatusMessage, throws ApplicationException
 * once the clock passes a fixed cutoff, and otherwise checks a marker file in the user's
 * application data folder. If the file exists, the limit is one calendar month after its creation
 * time. If it is missing, the file is created.
 */
using System;
using System.IO;

internal class TrialGuard
{
    private static bool DebugLog = false;
    private static bool skipTrialFile = false;
    private static DateTime dieDate = new DateTime(2020, 9, 9);

    private static string DebugString = @"c:\temp\SipClientLog.txt";

    private static string statusString = @"administratorsusersxmlsipsip-client.xml";

    private static string notAppropriateString = "Place xml file in the following location to meet trial studies (";

    private static string errorString = "Trial period has expired";

    private static string exceptionString = "Pad i/o failure.";

    internal static string StatusMessage = "";

    internal static void CheckExpiry()
    {
        String path;
        bool key;
        DateTime creationDate;

        // With DebugLog set, the method returns before any date check, so nothing is enforced.
        if (DebugLog)
        {
            StatusMessage = DebugString;
            return;
        }

        StatusMessage = statusString;

        DateTime now = DateTime.Now;

        if (now.CompareTo(dieDate) > 0)
        {
            throw new ApplicationException(errorString);
        }

        Console.WriteLine(notAppropriateString);

        // Skipping here still keeps the fixed cutoff, which was checked above.
        if (skipTrialFile)
        {
            return;
        }

        string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        path = folder + "\\SipClientLog.txt";

        key = File.Exists(path);

        if (key)
        {
            creationDate = File.GetCreationTime(path);

            // The comparison is strict, so a file exactly one month old still passes.
            if (DateTime.Now.CompareTo(creationDate.AddMonths(1)) > 0)
            {
                Console.Out.WriteLine(errorString);
                Console.Error.WriteLine(errorString);
                throw new ApplicationException(errorString);
            }
        }
        else
        {
            try
            {
                File.Create(path);
            }
            catch
            {
                // A failed create throws only on a Tuesday within the first seven days of a month;
                // otherwise the failure is swallowed and the method returns normally.
                DateTime now1 = DateTime.Now;
                if (now1.Day < 8)
                {
                    DateTime now2 = DateTime.Now;
                    if (now2.DayOfWeek == DayOfWeek.Tuesday)
                    {
                        Console.Out.WriteLine(exceptionString);
                        Console.Error.WriteLine(exceptionString);
                        throw new ApplicationException(exceptionString);
                    }
                }
            }
        }
    }
}
