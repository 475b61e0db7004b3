/*
 * Converts strings to and from URL-safe forms. UrlEncode turns each character into its UTF-8 bytes
 * and writes every byte through a 256-entry lookup table, but copies letters, digits and a few
 * punctuation marks as they are. UrlDecode reads runs of percent-hex triples back into bytes and
 * decodes them as UTF-8. EscapeText and UnescapeText apply the same five replacement pairs with
 * their arguments swapped, and EscapePath applies its own chain of sixteen replacements.
 */
using System;
using System.Text;

internal class UrlUtil
{
	/// <summary>
	/// Holds 256 entries, one per byte value 0–255, and UrlEncode appends the entry for each byte
	/// it emits; all of its indexes stay within this range.
	/// </summary>
	private static readonly string[] hexTable = new string[]
	{
		d.gj(12946), d.gj(12958), d.gj(12954), d.gj(12966), d.gj(12962), d.gj(12974), d.gj(12970), d.gj(12982),
		d.gj(12978), d.gj(12990), d.gj(12986), d.gj(12694), d.gj(12710), d.gj(12702), d.gj(12690), d.gj(12734),
		d.gj(12698), d.gj(12706), d.gj(12718), d.gj(12726), d.gj(12714), d.gj(12722), d.gj(13126), d.gj(13122),
		d.gj(13134), d.gj(13130), d.gj(13142), d.gj(13138), d.gj(13150), d.gj(13146), d.gj(13158), d.gj(13154),
		d.gj(12672), d.gj(12406), d.gj(13928), d.gj(13892), d.gj(12402), d.gj(13886), d.gj(12414), d.gj(12410),
		d.gj(13190), d.gj(13186), d.gj(13198), d.gj(13194), d.gj(12782), d.gj(12778), d.gj(12790), d.gj(12786),
		d.gj(12798), d.gj(12794), d.gj(12550), d.gj(12546), d.gj(12558), d.gj(12554), d.gj(12566), d.gj(12614),
		d.gj(12610), d.gj(12622), d.gj(12618), d.gj(12630), d.gj(12626), d.gj(12638), d.gj(12634), d.gj(12646),
		d.gj(12642), d.gj(12654), d.gj(12486), d.gj(12482), d.gj(12494), d.gj(12490), d.gj(12502), d.gj(12498),
		d.gj(12510), d.gj(12506), d.gj(12518), d.gj(12514), d.gj(12526), d.gj(12522), d.gj(12534), d.gj(12530),
		d.gj(12542), d.gj(12538), d.gj(12294), d.gj(12290), d.gj(12302), d.gj(12298), d.gj(12310), d.gj(12306),
		d.gj(12650), d.gj(12662), d.gj(12658), d.gj(12670), d.gj(12666), d.gj(12422), d.gj(12418), d.gj(12430),
		d.gj(12682), d.gj(12426), d.gj(12438), d.gj(12998), d.gj(12994), d.gj(13006), d.gj(13002), d.gj(13014),
		d.gj(13010), d.gj(13022), d.gj(13018), d.gj(13030), d.gj(13026), d.gj(13038), d.gj(12354), d.gj(12366),
		d.gj(12362), d.gj(12374), d.gj(12370), d.gj(12382), d.gj(12378), d.gj(12390), d.gj(12386), d.gj(12398),
		d.gj(12394), d.gj(13206), d.gj(13202), d.gj(13214), d.gj(13210), d.gj(13222), d.gj(13218), d.gj(13230),
		d.gj(13226), d.gj(13238), d.gj(13234), d.gj(13246), d.gj(13166), d.gj(13162), d.gj(13174), d.gj(13170),
		d.gj(13182), d.gj(13178), d.gj(12934), d.gj(12930), d.gj(12942), d.gj(12938), d.gj(12950), d.gj(13034),
		d.gj(13046), d.gj(13042), d.gj(13054), d.gj(13050), d.gj(12806), d.gj(12802), d.gj(12814), d.gj(12810),
		d.gj(12822), d.gj(12818), d.gj(12318), d.gj(12330), d.gj(12350), d.gj(12346), d.gj(12334), d.gj(12342),
		d.gj(12326), d.gj(12322), d.gj(12314), d.gj(12338), d.gj(12358), d.gj(12830), d.gj(12826), d.gj(12838),
		d.gj(12834), d.gj(12846), d.gj(12842), d.gj(12854), d.gj(12850), d.gj(12862), d.gj(12858), d.gj(12870),
		d.gj(13074), d.gj(13086), d.gj(13082), d.gj(13094), d.gj(13090), d.gj(13102), d.gj(13098), d.gj(13110),
		d.gj(13106), d.gj(13118), d.gj(13114), d.gj(12562), d.gj(12574), d.gj(12570), d.gj(12582), d.gj(12578),
		d.gj(12590), d.gj(12586), d.gj(12598), d.gj(12594), d.gj(12606), d.gj(12602), d.gj(13242), d.gj(13254),
		d.gj(13250), d.gj(13262), d.gj(13258), d.gj(13270), d.gj(13266), d.gj(13278), d.gj(13274), d.gj(13286),
		d.gj(13282), d.gj(12434), d.gj(12446), d.gj(12442), d.gj(12454), d.gj(12450), d.gj(12462), d.gj(12458),
		d.gj(12470), d.gj(12466), d.gj(12478), d.gj(12474), d.gj(13294), d.gj(13290), d.gj(13302), d.gj(13298),
		d.gj(13310), d.gj(13306), d.gj(13062), d.gj(13058), d.gj(13070), d.gj(13066), d.gj(13078), d.gj(12730),
		d.gj(12742), d.gj(12738), d.gj(12750), d.gj(12746), d.gj(12758), d.gj(12754), d.gj(12766), d.gj(12762),
		d.gj(12774), d.gj(12770), d.gj(12866), d.gj(12878), d.gj(12874), d.gj(12886), d.gj(12882), d.gj(12894),
		d.gj(12890), d.gj(12902), d.gj(12898), d.gj(12910), d.gj(12906), d.gj(12918), d.gj(12914), d.gj(12926)
	};

	/// <summary>
	/// Holds no state, because every member is static.
	/// </summary>
	public UrlUtil()
	{
	}

	internal static string EscapeText(string value)
	{
		if (value == null)
		{
			return null;
		}

		// Each replacement runs on the output of the one before, so reordering these calls can
		// change the result.
		string result = value.Replace(d.gj(15753), d.gj(15767));
		result = result.Replace(d.gj(15798), d.gj(15796));
		result = result.Replace(d.gj(15791), d.gj(15789));
		result = result.Replace(d.gj(15782), d.gj(15780));
		result = result.Replace(d.gj(15761), d.gj(15775));

		return result;
	}

	internal static string UnescapeText(string value)
	{
		if (value == null)
		{
			return null;
		}

		// Uses the same pairs as EscapeText with each pair's search and replacement swapped,
		// applied in the same order.
		string result = value.Replace(d.gj(15767), d.gj(15753));
		result = result.Replace(d.gj(15796), d.gj(15798));
		result = result.Replace(d.gj(15789), d.gj(15791));
		result = result.Replace(d.gj(15780), d.gj(15782));
		result = result.Replace(d.gj(15775), d.gj(15761));

		return result;
	}

	internal static string EscapePath(string value)
	{
		// The sixteen replacements run in sequence on the running result, so text produced by an
		// earlier step can be matched by a later one.
		value = value.Replace(d.gj(13872), d.gj(13886));
		value = value.Replace(d.gj(12674), d.gj(12672));
		value = value.Replace(d.gj(15761), d.gj(13928));
		value = value.Replace(d.gj(15798), d.gj(13918));
		value = value.Replace(d.gj(15791), d.gj(13882));
		value = value.Replace(d.gj(13894), d.gj(13892));
		value = value.Replace(d.gj(13944), d.gj(12678));
		value = value.Replace(d.gj(13950), d.gj(13948));
		value = value.Replace(d.gj(13924), d.gj(13922));
		value = value.Replace(d.gj(13898), d.gj(13896));
		value = value.Replace(d.gj(13940), d.gj(13938));
		value = value.Replace(d.gj(13908), d.gj(13906));
		value = value.Replace(d.gj(13888), d.gj(13902));
		value = value.Replace(d.gj(13914), d.gj(13912));
		value = value.Replace(d.gj(12684), d.gj(12682));
		value = value.Replace(d.gj(13934), d.gj(13932));

		return value;
	}

	internal static string UrlDecode(string value)
	{
		int count = 0;
		bool decoded = false;
		StringBuilder builder = new StringBuilder();
		int length = value.Length;
		int index = 0;

		while (index < length)
		{
			char current = value[index];

			// Collects the whole run of consecutive %XX triples before decoding, so a multi-byte
			// UTF-8 character such as %C3%A9 becomes one "é".
			if (current == '%')
			{
				// Sizes the buffer to the number of full three-character triples left in the text,
				// e.g. 2 for "%41%42x" at index 0.
				byte[] bytes = new byte[(length - index) / 3];
				count = 0;

				// The index + 2 < length test keeps a trailing "%" or "%4" from being read past
				// the end.
				while (index + 2 < length && current == '%')
				{
					// Convert.ToInt32 with base 16 throws FormatException if the two characters
					// are not hex digits.
					bytes[count++] = (byte)Convert.ToInt32(value.Substring(index + 1, 2), 16);
					index += 3;

					if (index >= length)
					{
						break;
					}

					current = value[index];
				}

				builder.Append(Encoding.UTF8.GetString(bytes, 0, count));
				decoded = true;

				// No triple fit after this '%', so it is copied literally and skipped.
				if (count == 0)
				{
					builder.Append(current);
					index++;
				}
			}
			else
			{
				builder.Append(current);
				index++;
			}
		}

		// Returns the input itself when the text held no '%'.
		if (decoded)
		{
			return builder.ToString();
		}
		else
		{
			return value;
		}
	}

	internal static string UrlEncode(string value)
	{
		StringBuilder builder = new StringBuilder();
		int length = value.Length;

		for (int index = 0; index < length; index++)
		{
			int ch = value[index];

			// Letters and digits are copied unchanged.
			if (65 <= ch && ch <= 90)
			{
				builder.Append((char)ch);
			}
			else if (97 <= ch && ch <= 122)
			{
				builder.Append((char)ch);
			}
			else if (48 <= ch && ch <= 57)
			{
				builder.Append((char)ch);
			}
			else if (ch == 32)
			{
				// Space has its own branch and is written through the table.
				builder.Append(hexTable[ch]);
			}
			else if (ch == 45 || ch == 95 || ch == 46 || ch == 33 || ch == 126 || ch == 42 || ch == 39 || ch == 40 || ch == 41)
			{
				builder.Append((char)ch);
			}
			else if (ch <= 127)
			{
				builder.Append(hexTable[ch]);
			}
			else if (ch <= 2047)
			{
				// Two-byte UTF-8, e.g. é (233): 192|3 = 195 (0xC3), then 128|41 = 169 (0xA9).
				builder.Append(hexTable[192 | ch >> 6]);
				builder.Append(hexTable[128 | ch & 63]);
			}
			else if (char.IsHighSurrogate((char)ch) && index + 1 < length && char.IsLowSurrogate(value[index + 1]))
			{
				int cp = char.ConvertToUtf32((char)ch, value[index + 1]);
				// Skips the low surrogate, which has already been consumed.
				index++;
				builder.Append(hexTable[240 | cp >> 18]);
				builder.Append(hexTable[128 | cp >> 12 & 63]);
				builder.Append(hexTable[128 | cp >> 6 & 63]);
				builder.Append(hexTable[128 | cp & 63]);
			}
			else
			{
				// Three-byte UTF-8 for the other characters from 2048 up, a lone surrogate
				// included; e.g. € (8364) gives 226, 130, 172 (E2 82 AC).
				builder.Append(hexTable[224 | ch >> 12]);
				builder.Append(hexTable[128 | ch >> 6 & 63]);
				builder.Append(hexTable[128 | ch & 63]);
			}
		}

		return builder.ToString();
	}
}
