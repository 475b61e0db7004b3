/*
 * Builds a character-code map from bytes and uses it to split encoded bytes into codes, turn codes
 * into Unicode text, and turn codes into CIDs. Parse runs Load, which pulls tokens from a db
 * lexer. On certain keywords, Load hands the lexer to a reader that takes hex-string pairs or
 * triples until a token of the wrong kind appears. The readers fill the codespace, bf and cid
 * tables; ReadCode uses the codespace ranges, ToUnicode the bf tables and ToCid the cid tables.
 * CreateIdentity skips parsing and gives a two-byte map whose ToCid falls through to returning
 * each code itself.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class CMap
{
	private readonly List<CodespaceRange> codespaceRanges = new List<CodespaceRange>();
	private readonly Dictionary<int, string> bfChars = new Dictionary<int, string>();
	private readonly List<BfRange> bfRanges = new List<BfRange>();
	private readonly Dictionary<int, int> cidChars = new Dictionary<int, int>();
	private readonly List<CidRange> cidRanges = new List<CidRange>();
	/// <summary>
	/// When false, ToCid returns its input unchanged and the cid tables are never consulted.
	/// </summary>
	public bool UseCidMapping;

	public static CMap Parse(byte[] b)
	{
		CMap x = new CMap();
		x.Load(b);
		return x;
	}

	public static CMap CreateIdentity()
	{
		return new CMap
		{
			UseCidMapping = true,
			codespaceRanges = { new CodespaceRange
			{
				ByteCount = 2,
				Low = 0,
				High = 65535
			} }
		};
	}

	private void Load(byte[] b)
	{
		db lexer = new db(b, 0);
		while (true)
		{
			da token = lexer.ddf();
			if (token.dct == cz.EndOfFile)
			{
				break;
			}
			// Tokens that are not keywords are skipped, so only the matched keywords change the
			// tables.
			if (token.dct != cz.Keyword)
			{
				continue;
			}
			if (token.dcv == jv.vtr(54233))
			{
				ReadCodespaceRanges(lexer);
				continue;
			}
			if (token.dcv == jv.vtr(54189))
			{
				ReadBfChars(lexer);
				continue;
			}
			if (token.dcv == jv.vtr(54201))
			{
				ReadBfRanges(lexer);
				continue;
			}
			if (token.dcv == jv.vtr(54196))
			{
				ReadCidChars(lexer);
				continue;
			}
			if (token.dcv == jv.vtr(54151))
			{
				ReadCidRanges(lexer);
				continue;
			}
		}
		// With no parsed codespace, every single byte 0..255 counts as one code, so ReadCode still
		// has a range to match.
		if (codespaceRanges.Count == 0)
		{
			codespaceRanges.Add(new CodespaceRange
			{
				ByteCount = 1,
				Low = 0,
				High = 255
			});
		}
	}

	private void ReadCodespaceRanges(db b)
	{
		while (true)
		{
			da low = b.ddf();
			// The first token that is not a hex string ends the section, and it is consumed here,
			// so the section's closing keyword is swallowed.
			if (low.dct != cz.HexString)
			{
				break;
			}
			da high = b.ddf();
			if (high.dct != cz.HexString)
			{
				break;
			}
			// ByteCount comes from the low bound's byte length: <0000> <FFFF> gives a 2-byte range
			// 0..65535.
			codespaceRanges.Add(new CodespaceRange
			{
				ByteCount = low.dcw.Length,
				Low = ToInt(low.dcw),
				High = ToInt(high.dcw)
			});
		}
	}

	private void ReadBfChars(db b)
	{
		while (true)
		{
			da source = b.ddf();
			if (source.dct != cz.HexString)
			{
				break;
			}
			da destination = b.ddf();
			if (destination.dct != cz.HexString)
			{
				break;
			}
			// A later entry for the same code overwrites an earlier one.
			bfChars[ToInt(source.dcw)] = ToText(destination.dcw);
		}
	}

	private void ReadBfRanges(db b)
	{
		while (true)
		{
			da start = b.ddf();
			if (start.dct != cz.HexString)
			{
				break;
			}
			da end = b.ddf();
			if (end.dct != cz.HexString)
			{
				break;
			}
			da destination = b.ddf();
			BfRange range = new BfRange();
			range.Start = ToInt(start.dcw);
			range.End = ToInt(end.dcw);
			if (destination.dct == cz.HexString)
			{
				range.Destination = ToText(destination.dcw);
			}
			else
			{
				// A destination that is neither a hex string nor an array ends the section without
				// adding this range.
				if (destination.dct != cz.ArrayStart)
				{
					break;
				}
				List<string> list = new List<string>();
				while (true)
				{
					da item = b.ddf();
					// Non-hex items inside the array are skipped, and the loop also stops at end
					// of input.
					if (item.dct == cz.ArrayEnd || item.dct == cz.EndOfFile)
					{
						break;
					}
					if (item.dct == cz.HexString)
					{
						list.Add(ToText(item.dcw));
					}
				}
				range.Destinations = list.ToArray();
			}
			bfRanges.Add(range);
		}
	}

	private void ReadCidChars(db b)
	{
		while (true)
		{
			da source = b.ddf();
			if (source.dct != cz.HexString)
			{
				break;
			}
			da cid = b.ddf();
			if (cid.dct != cz.Number)
			{
				break;
			}
			cidChars[ToInt(source.dcw)] = (int)cid.dcu;
		}
	}

	private void ReadCidRanges(db b)
	{
		while (true)
		{
			da start = b.ddf();
			if (start.dct != cz.HexString)
			{
				break;
			}
			da end = b.ddf();
			if (end.dct != cz.HexString)
			{
				break;
			}
			da cid = b.ddf();
			if (cid.dct != cz.Number)
			{
				break;
			}
			cidRanges.Add(new CidRange
			{
				Start = ToInt(start.dcw),
				End = ToInt(end.dcw),
				Cid = (int)cid.dcu
			});
		}
	}

	public int ReadCode(byte[] b, int x, out int y)
	{
		// Lengths 1 to 4 are tried, shortest first. The first big-endian value that falls in a
		// range of the same byte count wins. Example: with 1-byte 00..80 and 2-byte 8140..9FFC,
		// bytes 81 40 fail as 0x81 but match as 0x8140, so y is 2.
		for (int length = 1; length <= 4 && x + length <= b.Length; length++)
		{
			int code = 0;
			for (int i = 0; i < length; i++)
			{
				code = (code << 8 | (int)b[x + i]);
			}
			foreach (CodespaceRange range in codespaceRanges)
			{
				if (range.ByteCount == length && code >= range.Low && code <= range.High)
				{
					y = length;
					return code;
				}
			}
		}
		// With no match, the first range's byte count is used. If that would run past the end, one
		// byte is used instead.
		int count = (codespaceRanges.Count > 0) ? codespaceRanges[0].ByteCount : 1;
		if (count < 1)
		{
			count = 1;
		}
		if (x + count > b.Length)
		{
			count = 1;
		}
		int result = 0;
		for (int k = 0; k < count && x + k < b.Length; k++)
		{
			result = (result << 8 | (int)b[x + k]);
		}
		y = count;
		return result;
	}

	public string ToUnicode(int b)
	{
		string result;
		// Single-code entries win over ranges. Ranges are checked in parse order, and the first
		// one covering the code decides.
		if (bfChars.TryGetValue(b, out result))
		{
			return result;
		}
		foreach (BfRange range in bfRanges)
		{
			if (b >= range.Start && b <= range.End)
			{
				if (range.Destinations != null)
				{
					int index = b - range.Start;
					if (index >= 0 && index < range.Destinations.Length)
					{
						return range.Destinations[index];
					}
					// A code in an array range with no slot yields null without checking later
					// ranges.
					return null;
				}
				if (range.Destination != null && range.Destination.Length > 0)
				{
					char[] chars = range.Destination.ToCharArray();
					// Shifts the last UTF-16 unit by the code's distance from Start: with range
					// 0x20..0x7E to "A", 0x22 gives "C".
					chars[chars.Length - 1] = (char)(chars[chars.Length - 1] + (b - range.Start));
					return new string(chars);
				}
			}
		}
		return null;
	}

	public int ToCid(int b)
	{
		if (!UseCidMapping)
		{
			return b;
		}
		int result;
		if (cidChars.TryGetValue(b, out result))
		{
			return result;
		}
		foreach (CidRange range in cidRanges)
		{
			if (b >= range.Start && b <= range.End)
			{
				// Example: range 0x100..0x1FF starting at CID 500 maps 0x105 to 505.
				return range.Cid + (b - range.Start);
			}
		}
		return b;
	}

	private static int ToInt(byte[] b)
	{
		// Bytes are read big-endian; with more than four bytes, the leading ones are shifted out
		// of the int.
		int num = 0;
		for (int i = 0; i < b.Length; i++)
		{
			num = (num << 8 | (int)b[i]);
		}
		return num;
	}

	private static string ToText(byte[] b)
	{
		if (b != null && b.Length != 0)
		{
			// Even lengths are decoded as UTF-16BE. Odd lengths map each byte to the char of the
			// same value.
			if (b.Length % 2 == 0)
			{
				return Encoding.BigEndianUnicode.GetString(b);
			}
			StringBuilder stringBuilder = new StringBuilder();
			foreach (byte value in b)
			{
				stringBuilder.Append((char)value);
			}
			return stringBuilder.ToString();
		}
		return "";
	}

	private struct CodespaceRange
	{
		public int ByteCount;
		public int Low;
		public int High;
	}

	private struct BfRange
	{
		public int Start;
		public int End;
		/// <summary>
		/// Destinations, when non-null, holds one string per code and is checked before
		/// Destination.
		/// </summary>
		public string Destination;
		public string[] Destinations;
	}

	private struct CidRange
	{
		public int Start;
		public int End;
		public int Cid;
	}
}
