/*
 * Gates use of the library behind an evaluation check that Check runs against static state set in
 * the static constructor. Unless the licensed flag is set, Check throws once the current time is
 * past a fixed expiry and otherwise prints a notice to the console. Without the support flag it
 * also keeps a marker file in the user's application-data folder and fails once that file was
 * created more than one month ago.
 */
using System;
using System.IO;

internal class EvaluationCheck
{
	private static bool licensed;

	private static bool supportLicensed;

	private static DateTime expiryDate;

	private static string evaluationMessage;

	private static string invalidMessage;

	private static string supportMessage;

	internal static void Check()
	{
		if (licensed)
		{
			return;
		}
		DateTime now = DateTime.Now;
		if (now.CompareTo(expiryDate) > 0)
		{
			throw new ApplicationException(invalidMessage);
		}
		Console.WriteLine(evaluationMessage);
		if (supportLicensed)
		{
			return;
		}
		// The marker file's creation time records when the check first ran on this machine.
		string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\OfficeV3.dat";
		if (File.Exists(path))
		{
			DateTime creationTime = File.GetCreationTime(path);
			now = DateTime.Now;
			if (now.CompareTo(creationTime.AddMonths(1)) > 0)
			{
				Console.Out.WriteLine(invalidMessage);
				Console.Error.WriteLine(invalidMessage);
				throw new ApplicationException(invalidMessage);
			}
			return;
		}
		try
		{
			File.Create(path);
		}
		catch
		{
			// If the marker file cannot be created, the check fails only when the day of the month
			// is below 8 and it is a Tuesday; otherwise it returns normally.
			now = DateTime.Now;
			if (now.Day < 8)
			{
				now = DateTime.Now;
				if (now.DayOfWeek == DayOfWeek.Tuesday)
				{
					Console.Out.WriteLine(supportMessage);
					Console.Error.WriteLine(supportMessage);
					throw new ApplicationException(supportMessage);
				}
			}
		}
	}

	static EvaluationCheck()
	{
		licensed = false;
		supportLicensed = false;
		expiryDate = new DateTime(2026, 12, 30);
		evaluationMessage = "Evaluation only. Please support by purchasing or contact us.";
		invalidMessage = "Evaluation license terms are invalid.";
		supportMessage = "Support license holder has not made the installation within the confidence period.";
	}
}
