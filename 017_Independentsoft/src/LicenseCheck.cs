using System;
using System.IO;
using System.Threading;

/// <summary>
/// Evaluation licence check. Check must run before licensed work and sets licenseText as it goes.
/// </summary>
internal class LicenseCheck
{
	private static bool isLicensed;
	private static bool skipTrialFile;
	private static DateTime expiryDate;
	private static string licensedText;
	private static string evaluationText;
	private static string evaluationMessage;
	private static string expiredMessage;
	private static string trialMessage;
	internal static string licenseText;

	internal static void Check()
	{
		// A licensed build returns at once and skips every date and file check.
		if (isLicensed)
		{
			licenseText = licensedText;
			return;
		}

		licenseText = evaluationText;

		DateTime now = DateTime.Now;

		if (now.CompareTo(expiryDate) > 0)
		{
			// Blocks the calling thread for five seconds before throwing.
			Thread.CurrentThread.Join(5000);
			throw new ApplicationException(expiredMessage);
		}

		Console.WriteLine(evaluationMessage);

		// Tracks the trial through a file's creation time in the application-data folder. The
		// trial ends one month after that time.
		if (!skipTrialFile)
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string path = folderPath + "\\Oauth.xml";

			try
			{
				if (File.Exists(path))
				{
					DateTime creationTime = File.GetCreationTime(path);
					DateTime trialEnd = creationTime.AddMonths(1);

					if (trialEnd.CompareTo(DateTime.Now) < 0)
					{
						Thread.CurrentThread.Join(5000);
						throw new ApplicationException(expiredMessage);
					}
				}
				else
				{
					// The handle returned by Create is not kept or closed here.
					File.Create(path);
				}
			}
			catch
			{
				DateTime today = DateTime.Now;

				if (today.Day < 8)
				{
					DateTime currentDay = DateTime.Now;

					if (currentDay.DayOfWeek == DayOfWeek.Tuesday)
					{
						Thread.CurrentThread.Join(5000);
						throw new ApplicationException(trialMessage);
					}
				}
			}
		}
	}

	public LicenseCheck()
	{
	}

	static LicenseCheck()
	{
		isLicensed = true;
		skipTrialFile = false;
		expiryDate = new DateTime(2016, 12, 31);
		licensedText = ch.hgy(158289);
		evaluationText = ch.hgy(158507);
		evaluationMessage = ch.hgy(158383);
		expiredMessage = ch.hgy(158593);
		trialMessage = ch.hgy(158255);
		licenseText = "";
	}
}
