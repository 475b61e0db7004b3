/*
 * Applies a trial licence check. Check sets Notice to a registered or a trial text. In trial mode
 * it throws ApplicationException after a fixed expiry date, prints a trial message, and uses a
 * marker file under the user's application-data folder whose creation time limits use to one
 * month. All state is static and is set once in the static constructor.
 */
using System;
using System.IO;

internal class License
{
	private static bool trial;
	private static bool skipTrialFile;
	private static DateTime expiryDate;
	private static string registeredNotice;
	private static string trialNotice;
	private static string trialMessage;
	private static string expiredMessage;
	private static string invalidMessage;
	internal static string Notice;

	static License()
	{
		trial = true;
		skipTrialFile = false;
		expiryDate = new DateTime(2023, 6, 30);
		registeredNotice = ch.hgy(38161);
		trialNotice = ch.hgy(38897);
		trialMessage = ch.hgy(38633);
		expiredMessage = ch.hgy(38285);
		invalidMessage = ch.hgy(38557);
		Notice = "";
	}

	internal static void Check()
	{
		if (!trial)
		{
			Notice = registeredNotice;
			return;
		}

		Notice = trialNotice;

		DateTime now = DateTime.Now;

		if (now.CompareTo(expiryDate) > 0)
		{
			throw new ApplicationException(expiredMessage);
		}

		Console.WriteLine(trialMessage);

		if (skipTrialFile)
		{
			return;
		}

		string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		string path = folderPath + ch.hgy(38272);

		if (File.Exists(path))
		{
			DateTime creationTime = File.GetCreationTime(path);
			DateTime current = DateTime.Now;

			// A marker created more than one calendar month ago, measured with AddMonths, ends the
			// trial. The expired message goes to both output streams and an exception is thrown.
			if (current.CompareTo(creationTime.AddMonths(1)) > 0)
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
				File.Create(path);
			}
			catch
			{
				if (DateTime.Now.Day < 8 && DateTime.Now.DayOfWeek == DayOfWeek.Tuesday)
				{
					Console.Out.WriteLine(invalidMessage);
					Console.Error.WriteLine(invalidMessage);
					throw new ApplicationException(invalidMessage);
				}
			}
		}
	}
}
