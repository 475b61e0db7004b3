namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Replaces one find result; returns true when the match has been replaced.
	/// </summary>
	internal delegate bool FindReplacement(FindResult result);
}
