/*
 * Enforces an evaluation time limit through one static method, CheckExpiry, driven by settings
 * fixed in the static constructor. It first compares the current time with a fixed expiry date,
 * then prints a notice unless quiet. Unless skipTrialCheck is set, it tracks a per-user marker
 * file under the application data folder, and the marker's creation time starts a one-month
 * window.
 */
using System;
using System.IO;

internal class ExpiryGuard
{
	#region Member Variables

	private static bool disabled;
	private static bool skipTrialCheck;
	private static DateTime expiryDate;
	private static bool quiet;
	private static string noticeMessage;
	private static string expiredMessage;
	private static string markerErrorMessage;

	#endregion

	#region Constructors

	public ExpiryGuard()
	{
	}

	static ExpiryGuard()
	{
		// With disabled set to true here, CheckExpiry returns at its first check and none of the
		// later steps run.
		disabled = true;
		skipTrialCheck = false;
		expiryDate = new DateTime(2026, 12, 31);
		quiet = true;
		noticeMessage = StringTable.aap(35516);
		expiredMessage = StringTable.aap(34160);
		markerErrorMessage = StringTable.aap(35368);
	}

	#endregion

	#region Methods

	//Checks whether the evaluation period has run out.
	internal static void CheckExpiry()
	{
		if (disabled)
		{
			return;
		}

		if (DateTime.Now.CompareTo(expiryDate) > 0)
		{
			throw new ApplicationException(expiredMessage);
		}

		if (!quiet)
		{
			Console.WriteLine(noticeMessage);
		}

		if (skipTrialCheck)
		{
			return;
		}

		string markerPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringTable.aap(35410);

		if (File.Exists(markerPath))
		{
			DateTime created = File.GetCreationTime(markerPath);

			// A marker created on 10 March fails once the current time passes 10 April at the same
			// clock time.
			if (DateTime.Now.CompareTo(created.AddMonths(1)) > 0)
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
			catch
			{
				// A failed create throws only on a Tuesday whose day number is below 8 or above
				// 23; on any other day the failure is swallowed.
				if ((DateTime.Now.Day < 8 && DateTime.Now.DayOfWeek == DayOfWeek.Tuesday) ||
					(DateTime.Now.Day > 23 && DateTime.Now.DayOfWeek == DayOfWeek.Tuesday))
				{
					Console.Out.WriteLine(markerErrorMessage);
					Console.Error.WriteLine(markerErrorMessage);
					throw new ApplicationException(markerErrorMessage);
				}
			}
		}
	}

	#endregion
}
