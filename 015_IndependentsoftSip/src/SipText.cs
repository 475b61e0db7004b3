/*
 * Shared SIP text helpers: separator arrays, a table of header names with a parallel table of
 * aliases, and static functions for header-name lookup, MD5 hex digests, duration parsing and
 * random tokens. Header lookups compare case-insensitively against the names first and then the
 * aliases, and the alias at index i resolves to the name at the same index. Random numbers come
 * from one shared cryptographic generator, locked on each call so concurrent callers take turns. A
 * private constructor leaves only static use.
 */
using System;
using System.Security.Cryptography;

internal class SipText
{
	internal static readonly char[] CommaSeparator = { ',' };
	internal static readonly char[] SemicolonSeparator = { ';' };
	internal static readonly char[] SpaceSeparator = { ' ' };
	internal static readonly char[] WhitespaceChars = { ' ', '\t' };
	internal static readonly char[] LineEndChars = { '\r', '\n' };

	internal const string CrLf = "\r\n";

	internal static string[] HeaderNames = { StringTable.nm(29626), StringTable.nm(29419), StringTable.nm(29429), StringTable.nm(29568), StringTable.nm(29254), StringTable.nm(29394), StringTable.nm(29304), StringTable.nm(29221), StringTable.nm(29238), StringTable.nm(29399), StringTable.nm(29183), StringTable.nm(29158), StringTable.nm(29078), StringTable.nm(29062), StringTable.nm(29105), StringTable.nm(29111), StringTable.nm(29092), StringTable.nm(29272), StringTable.nm(29262), StringTable.nm(29280), StringTable.nm(29204), StringTable.nm(29189), StringTable.nm(29404), StringTable.nm(29383), StringTable.nm(29391), StringTable.nm(29434), StringTable.nm(29317), StringTable.nm(29336), StringTable.nm(29361), StringTable.nm(29374), StringTable.nm(29351), StringTable.nm(29530), StringTable.nm(29518), StringTable.nm(29564), StringTable.nm(29537), StringTable.nm(29542), StringTable.nm(29459), StringTable.nm(29471), StringTable.nm(29448), StringTable.nm(29489), StringTable.nm(29498), StringTable.nm(29474), StringTable.nm(29486), StringTable.nm(29652), StringTable.nm(29681), StringTable.nm(29689), StringTable.nm(29667), StringTable.nm(29590), StringTable.nm(29571), StringTable.nm(29583), StringTable.nm(29630), StringTable.nm(29606), StringTable.nm(29414), StringTable.nm(29659), StringTable.nm(29636) };

	/// <summary>
	/// Kept in step with HeaderNames by index, since GetCanonicalName maps a match at alias i to
	/// HeaderNames[i]; reordering or inserting in one array alone changes every later mapping.
	/// </summary>
	internal static string[] HeaderAliases = { StringTable.nm(31648), StringTable.nm(32083), StringTable.nm(31650), StringTable.nm(31652), StringTable.nm(31654), StringTable.nm(31874), "m", StringTable.nm(31647), StringTable.nm(31617), StringTable.nm(31879), StringTable.nm(31831), StringTable.nm(31838), StringTable.nm(31822), StringTable.nm(31870), StringTable.nm(31849), StringTable.nm(31678), StringTable.nm(31772), StringTable.nm(31792), StringTable.nm(31782), StringTable.nm(31952), StringTable.nm(31676), StringTable.nm(31989), StringTable.nm(31884), StringTable.nm(28744), StringTable.nm(31674), StringTable.nm(31906), StringTable.nm(32077), StringTable.nm(32064), StringTable.nm(32121), StringTable.nm(30015), StringTable.nm(32102), StringTable.nm(32025), StringTable.nm(32013), StringTable.nm(32059), StringTable.nm(32032), StringTable.nm(32037), StringTable.nm(31621), StringTable.nm(31623), StringTable.nm(32199), StringTable.nm(32240), StringTable.nm(32249), StringTable.nm(32225), StringTable.nm(32237), StringTable.nm(32147), "s", StringTable.nm(31619), StringTable.nm(32162), StringTable.nm(29992), StringTable.nm(32344), StringTable.nm(32324), StringTable.nm(32371), StringTable.nm(31625), StringTable.nm(31918), StringTable.nm(32154), StringTable.nm(32131) };

	internal static long PositiveTickLimit = 599266080000000000L;
	internal static long NegativeTickLimit = -599266080000000000L;
	internal static int TicksPerSecond = 10000000;

	/// <summary>
	/// One generator shared by all callers, so NextRandom locks on it.
	/// </summary>
	private static RandomNumberGenerator random = RandomNumberGenerator.Create();

	private SipText()
	{
	}

	/// <summary>
	/// Matches ignoring case, trying full names before aliases; returns false when neither array
	/// holds the value.
	/// </summary>
	internal static bool ContainsHeaderName(string value)
	{
		for (int i = 0; i < HeaderNames.Length; i++)
		{
			if (string.Compare(value, HeaderNames[i], true) == 0)
			{
				return true;
			}
		}

		for (int i = 0; i < HeaderAliases.Length; i++)
		{
			if (string.Compare(value, HeaderAliases[i], true) == 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Gives the stored spelling of a known name, so "x" matching alias i returns HeaderNames[i];
	/// an unknown value comes back unchanged rather than null.
	/// </summary>
	internal static string GetCanonicalName(string value)
	{
		for (int i = 0; i < HeaderNames.Length; i++)
		{
			if (string.Compare(value, HeaderNames[i], true) == 0)
			{
				return HeaderNames[i];
			}
		}

		for (int i = 0; i < HeaderAliases.Length; i++)
		{
			if (string.Compare(value, HeaderAliases[i], true) == 0)
			{
				return HeaderNames[i];
			}
		}

		return value;
	}

	internal static string Md5Hex(string value)
	{
		// ASCII encoding turns any non-ASCII character into '?' before hashing.
		byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(value);
		Md5Managed convertor = new Md5Hasher();
		byte[] encoded = convertor.ComputeHash(byteArray);
		string result = "";

		for (int i = 0; i < encoded.Length; i++)
		{
			byte b = encoded[i];
			// Each byte is written as two lower-case hex digits, as digest authentication needs.
			result += string.Format("{0:x2}", b);
		}

		return result;
	}

	/// <summary>
	/// Reads a number with an optional trailing unit, tried in the order d, h, m, s; "30m" finds
	/// "m" at index 1, drops the last character and gives 30 minutes. A bare "45" matches no letter
	/// and falls through to 45 seconds. Text that is not an integer makes Convert.ToInt32 throw
	/// FormatException.
	/// </summary>
	internal static TimeSpan ParseDuration(string value)
	{
		// The test is "> 0", not ">= 0", so a unit letter at index 0 with no digits before it does
		// not count as a suffix.
		if (value.IndexOf("d") > 0)
		{
			string days = value.Substring(0, value.Length - 1);
			int daysInt = Convert.ToInt32(days);
			return new TimeSpan(daysInt, 0, 0, 0);
		}
		else if (value.IndexOf("h") > 0)
		{
			string hours = value.Substring(0, value.Length - 1);
			int hoursInt = Convert.ToInt32(hours);
			return new TimeSpan(hoursInt, 0, 0);
		}
		else if (value.IndexOf("m") > 0)
		{
			string minutes = value.Substring(0, value.Length - 1);
			int minutesInt = Convert.ToInt32(minutes);
			return new TimeSpan(0, minutesInt, 0);
		}
		else if (value.IndexOf("s") > 0)
		{
			string seconds = value.Substring(0, value.Length - 1);
			int secondsInt = Convert.ToInt32(seconds);
			return new TimeSpan(0, 0, 0, secondsInt);
		}

		int sec = Convert.ToInt32(value);
		
		return new TimeSpan(0, 0, 0, sec);
	}

	internal static string CreateRandomToken()
	{
		// Joins three independent draws with ":::", for example "123:::456:::789".
		return NextRandom().ToString() + ":::" + NextRandom().ToString() + ":::" + NextRandom().ToString();
	}

	internal static int NextRandom()
	{
		byte[] buffer = new byte[4];

		// The shared generator is locked so two threads never fill buffers from it at the same
		// time.
		lock (random)
		{
			random.GetBytes(buffer);
		}

		// Masking clears the sign bit, giving 0 to Int32.MaxValue; the modulo then folds
		// Int32.MaxValue to 0, so results run from 0 to Int32.MaxValue - 1.
		return (BitConverter.ToInt32(buffer, 0) & Int32.MaxValue) % Int32.MaxValue;
	}
}
