/*
 * Decides whether the library may run, using static settings fixed in the static constructor. An
 * activated build only selects the activated key. An evaluation build prints a message and throws
 * once a fixed expiration date has passed. Before that date, it tracks a trial marker file under
 * the user's application data folder. CheckCert stores the chosen key in certThumbPrint and
 * signals refusal by throwing ApplicationException.
 */
using System;
using System.IO;

internal class LicenseCheck
{
    static LicenseCheck()
    {
        isActivated = false;

        expirationDate = new DateTime(2026, 12, 31);

        certThumbPrint = "";

        activatedKey = "ACTIVATED_KEY_PLACEHOLDER";

        evaluationKey = "EVALUATION_KEY_PLACEHOLDER";

        evaluationMessage = "Evaluation expires on: " + expirationDate.ToString();

        expiredMessage = "";

        trialMessage = "";

        useMachineStore = false;
    }

    public LicenseCheck()
    {
    }
    
    internal static void CheckCert()
    {
        bool hasCert;
        DateTime creationDate;
                
        // certThumbPrint is set before any check that can throw, so it already holds the
        // evaluation key when an exception follows.
        if (isActivated)
        {
            certThumbPrint = activatedKey;
        }
        else
        {
            certThumbPrint = evaluationKey;

            if (DateTime.Now <= expirationDate)
            {
                System.Console.WriteLine(evaluationMessage);

                if (!useMachineStore)
                {
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                    path = path + @"\TrialInfo";
                    hasCert = System.IO.File.Exists(path);
                    
                    if (hasCert)
                    {
                        // The trial counts from the marker file's creation time: a file created on
                        // the 5th of a month fails once the current time passes the 5th of the
                        // next month.
                        creationDate = System.IO.File.GetCreationTime(path);

                        if (DateTime.Now > creationDate.AddMonths(1))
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
                            // The first call creates the marker file, so later calls measure from
                            // its creation time.
                            System.IO.File.Create(path);
                        }
                        catch 
                        {
                            // If the file cannot be created, the code throws only during the first
                            // seven days of a month and only on a Tuesday; otherwise it continues
                            // without a message.
                            DateTime now; 

                            now = DateTime.Now;

                            if (now.Day < 8)
                            {
                                now = DateTime.Now;
                                if (now.DayOfWeek == DayOfWeek.Tuesday)
                                {
                                    System.Console.Out.WriteLine(trialMessage);
                                    System.Console.Error.WriteLine(trialMessage);
                                    throw new ApplicationException(trialMessage);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                throw new ApplicationException(expiredMessage);
            }
        }
    }

    private static bool isActivated;
    private static bool useMachineStore;
    private static DateTime expirationDate;
    private static string activatedKey;
    private static string evaluationKey;
    private static string evaluationMessage;
    private static string expiredMessage;
    private static string trialMessage;
    internal static string certThumbPrint;
}
