/*
 * Enforces a trial period when the licensed flag is false: Check rejects use after a fixed expiry
 * date, can print a notice, and relies on a marker file in the user's application-data folder
 * whose creation time starts a one-month window. The static constructor sets all fields, so Check
 * needs no setup call.
 */
using System;
using System.IO;

internal class TrialExpiryChecker
{
	static private bool isLicensed;
	static private bool skipMarkerCheck;
	static private DateTime expiryDate;
	static private bool suppressNotice;
	static private string trialNotice;
	static private string expiredMessage;
	static private string evaluationMessage;

	static TrialExpiryChecker()
	{
		isLicensed = true;
		skipMarkerCheck = false;
		expiryDate = new DateTime(2025, 6, 30);
		suppressNotice = false;
		trialNotice = StringTable.aap(34201);
		expiredMessage = StringTable.aap(34303);
		evaluationMessage = StringTable.aap(33859);
	}

	#region Methods

	internal static void Check()
	{
		if (!isLicensed)
		{
			DateTime now = DateTime.Now;

			// Any time after midnight on the expiry date already counts as expired.
			if (now.CompareTo(expiryDate) > 0)
			{
				throw new ApplicationException(expiredMessage);
			}

			if (!suppressNotice)
			{
				Console.WriteLine(trialNotice);
			}

			if (!skipMarkerCheck)
			{
				string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				string markerPath = appData + StringTable.aap(34297);
				bool markerExists = File.Exists(markerPath);

				if (markerExists)
				{
					DateTime createdAt = File.GetCreationTime(markerPath);
					DateTime current = DateTime.Now;

					// A marker created on the 10th passes until the 10th of the next month, then
					// throws.
					if (current.CompareTo(createdAt.AddMonths(1)) > 0)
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
						DateTime today = DateTime.Now;

						// If creating the marker fails, use is refused only on a Tuesday in a
						// month's first seven days; otherwise the failure is ignored.
						if (today.Day < 8)
						{
							DateTime weekday = DateTime.Now;

							if (weekday.DayOfWeek == DayOfWeek.Tuesday)
							{
								Console.Out.WriteLine(evaluationMessage);
								Console.Error.WriteLine(evaluationMessage);

								throw new ApplicationException(evaluationMessage);
							}
						}
					}
				}
			}
		}
	}

	#endregion
}
