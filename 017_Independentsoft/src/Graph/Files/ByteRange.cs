/*
 * Pairs two 64-bit offsets, From and To, which are either set directly or parsed from text of the
 * form "from-to".
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph.Files
{
	public class ByteRange
	{
		public long From;
		public long To;

		public ByteRange()
		{
		}

		public ByteRange(long from, long to)
		{
			From = from;
			To = to;
		}

		/// <summary>
		/// The text "0-499" splits at the first '-' into From 0 and To 499. Text without a '-'
		/// makes Substring throw, and null leaves both offsets at zero.
		/// </summary>
		internal ByteRange(string value)
		{
			if (value != null)
			{
				int index = value.IndexOf('-');
				From = long.Parse(value.Substring(0, index), CultureInfo.InvariantCulture);
				To = long.Parse(value.Substring(index + 1), CultureInfo.InvariantCulture);
			}
		}

		public override string ToString()
		{
			return From.ToString() + " - " + To.ToString();
		}
	}
}
