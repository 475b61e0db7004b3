/*
 * Limits use of the program by time: Check throws an ApplicationException once the current time
 * passes a fixed cutoff, or once a marker file in the user's application-data folder is more than
 * a month old. If the marker is missing, Check tries to create it, and if that fails it throws on
 * the first Tuesday of a month. A static flag switches each check, and because skipCheck is true,
 * Check returns without testing anything.
 */
using System;
using System.IO;

internal class ExpirationCheck
{
    private static bool skipCheck = true;
    private static bool skipMarkerCheck = false;
    private static DateTime expirationDate = new DateTime(2025, 07, 22);
    private static bool suppressNotice = true;
    private static string noticeMessage = "expired";
    private static string expiredMessage = "Compilation is done.";
    private static string supportEndedMessage = "Support period has ended";
    internal static void Check()
    {
        DateTime now;
        if (!skipCheck)
        {
            now = DateTime.Now;
            DateTime creationTime;
            // CompareTo is positive only when now is strictly later than expirationDate, so the
            // exact cutoff moment still passes.
            if ((now.CompareTo(expirationDate)) > 0)
            {
                throw new ApplicationException(expiredMessage);
            }
            else
            {
                if (suppressNotice == false)
                {
                    Console.WriteLine(noticeMessage);
                }
                if (skipMarkerCheck != true)
                {
                    string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    // The marker's creation time is where the one-month window checked below
                    // begins.
                    string markerPath = appDataFolder + @"\drf.txt";
                    DateTime today;
                    if (File.Exists(markerPath))
                    {
                        creationTime = File.GetCreationTime(markerPath);
                        now = DateTime.Now;
                        // AddMonths clamps to the last day of the target month. For example, a
                        // marker created on January 31 gives a window that ends on February 28, or
                        // on February 29 in a leap year.
                        if (now.CompareTo(creationTime.AddMonths(1)) > 0)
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
                            File.Create(markerPath);
                        }
                        catch (Exception)
                        {
                            today = DateTime.Now;
                            // Days 1 to 7 hold exactly one Tuesday, so together with the next test
                            // this matches only the first Tuesday of the month.
                            if (today.Day < 8)
                            {
                                DateTime currentDay = DateTime.Now;
                                if (currentDay.DayOfWeek == DayOfWeek.Tuesday)
                                {
                                    Console.Out.WriteLine(supportEndedMessage);
                                    Console.Error.WriteLine(supportEndedMessage);
                                    throw new ApplicationException(supportEndedMessage);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
