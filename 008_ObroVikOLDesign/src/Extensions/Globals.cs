using System;

namespace ObroVik.Extensions.Design
{
	public static class Globals
	{
		/// <summary>
		/// Compares two names whole and without regard to case.
		/// </summary>
		public static bool CompareOBDELIXStrings(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}
