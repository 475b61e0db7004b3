/*
 * Converts between the MIME enum values and the header text kept in StringTable, in both
 * directions. It covers header encodings, content transfer encodings, disposition types and
 * standard header names. Each Format or Get method has a matching Parse method that tests the same
 * table entries. Parse methods return a default value for null or unmatched text: Binary,
 * SevenBit, Attachment or ContentLength. Header and HeaderList call GetStandardHeaderName to turn
 * a StandardHeader into the name they store and search for.
 */
using Independentsoft.Email.Mime;

internal class HeaderCodec
{
	/// <summary>
	/// Null and any text that does not match the QuotedPrintable entry give Binary. The input is
	/// upper-cased before the comparison, so a match is possible only if entry 35850 is itself
	/// upper-case.
	/// </summary>
	internal static HeaderEncoding ParseHeaderEncoding(string value)
	{
		if (value == null)
		{
			return HeaderEncoding.Binary;
		}
		if (value.ToUpper() == StringTable.aap(35850))
		{
			return HeaderEncoding.QuotedPrintable;
		}
		return HeaderEncoding.Binary;
	}

	/// <summary>
	/// Only QuotedPrintable has its own entry. Binary and any other value share entry 35852, which
	/// ParseHeaderEncoding has no test for; it returns Binary for anything it does not match.
	/// </summary>
	internal static string FormatHeaderEncoding(HeaderEncoding encoding)
	{
		if (encoding == HeaderEncoding.QuotedPrintable)
		{
			return StringTable.aap(35850);
		}
		return StringTable.aap(35852);
	}

	/// <summary>
	/// Tests the input against the four entries that FormatContentTransferEncoding writes for
	/// Base64, QuotedPrintable, EightBit and Binary. Null or any unmatched text gives SevenBit, so
	/// the SevenBit entry needs no test of its own.
	/// </summary>
	internal static ContentTransferEncoding ParseContentTransferEncoding(string value)
	{
		if (value == null)
		{
			return ContentTransferEncoding.SevenBit;
		}
		// The comparisons below use this lower-cased copy, so they ignore case only if the table
		// entries are themselves lower-case.
		value = value.ToLower();
		if (value == StringTable.aap(35854))
		{
			return ContentTransferEncoding.Base64;
		}
		if (value == StringTable.aap(35845))
		{
			return ContentTransferEncoding.QuotedPrintable;
		}
		if (value == StringTable.aap(35862))
		{
			return ContentTransferEncoding.EightBit;
		}
		if (value == StringTable.aap(36075))
		{
			return ContentTransferEncoding.Binary;
		}
		return ContentTransferEncoding.SevenBit;
	}

	/// <summary>
	/// SevenBit has no branch of its own: it, and any value outside the four listed, falls through
	/// to entry 36066.
	/// </summary>
	internal static string FormatContentTransferEncoding(ContentTransferEncoding encoding)
	{
		if (encoding == ContentTransferEncoding.Base64)
		{
			return StringTable.aap(35854);
		}
		if (encoding == ContentTransferEncoding.QuotedPrintable)
		{
			return StringTable.aap(35845);
		}
		if (encoding == ContentTransferEncoding.EightBit)
		{
			return StringTable.aap(35862);
		}
		if (encoding == ContentTransferEncoding.Binary)
		{
			return StringTable.aap(36075);
		}
		return StringTable.aap(36066);
	}

	internal static string FormatContentDispositionType(ContentDispositionType type)
	{
		// Inline gives entry 35962; Attachment and every other value give entry 36071.
		return (type == ContentDispositionType.Inline) ? StringTable.aap(35962) : StringTable.aap(36071);
	}

	internal static ContentDispositionType ParseContentDispositionType(string value)
	{
		if (value == null)
		{
			return ContentDispositionType.Attachment;
		}
		// The input is lower-cased and trimmed, so surrounding whitespace is ignored. Only a match
		// with the Inline entry 35962 gives Inline; empty or any other text gives Attachment.
		if (value.ToLower().Trim() == StringTable.aap(35962))
		{
			return ContentDispositionType.Inline;
		}
		return ContentDispositionType.Attachment;
	}

	/// <summary>
	/// Maps each listed header to its table entry in a fixed chain. The same ids appear in
	/// ParseStandardHeader in the same order, so adding a header means adding a branch to both
	/// methods. Any value not listed, such as ContentLength, returns entry 36790.
	/// </summary>
	internal static string GetStandardHeaderName(StandardHeader header)
	{
		if (header == StandardHeader.ResentDate)
		{
			return StringTable.aap(36082);
		}
		if (header == StandardHeader.ResentFrom)
		{
			return StringTable.aap(36046);
		}
		if (header == StandardHeader.ResentSender)
		{
			return StringTable.aap(36058);
		}
		if (header == StandardHeader.ResentTo)
		{
			return StringTable.aap(36008);
		}
		if (header == StandardHeader.ResentCc)
		{
			return StringTable.aap(36002);
		}
		if (header == StandardHeader.ResentBcc)
		{
			return StringTable.aap(36028);
		}
		if (header == StandardHeader.ResentMessageID)
		{
			return StringTable.aap(36023);
		}
		if (header == StandardHeader.From)
		{
			return StringTable.aap(35993);
		}
		if (header == StandardHeader.Sender)
		{
			return StringTable.aap(35998);
		}
		if (header == StandardHeader.ReplyTo)
		{
			return StringTable.aap(35989);
		}
		if (header == StandardHeader.To)
		{
			return StringTable.aap(36718);
		}
		if (header == StandardHeader.Cc)
		{
			return StringTable.aap(36705);
		}
		if (header == StandardHeader.Bcc)
		{
			return StringTable.aap(36708);
		}
		if (header == StandardHeader.MessageID)
		{
			return StringTable.aap(36728);
		}
		if (header == StandardHeader.InReplyTo)
		{
			return StringTable.aap(36723);
		}
		if (header == StandardHeader.References)
		{
			return StringTable.aap(36687);
		}
		if (header == StandardHeader.Subject)
		{
			return StringTable.aap(36698);
		}
		if (header == StandardHeader.Comments)
		{
			return StringTable.aap(36690);
		}
		if (header == StandardHeader.Keywords)
		{
			return StringTable.aap(36651);
		}
		if (header == StandardHeader.Date)
		{
			return StringTable.aap(36644);
		}
		if (header == StandardHeader.ReturnPath)
		{
			return StringTable.aap(36665);
		}
		if (header == StandardHeader.Received)
		{
			return StringTable.aap(36661);
		}
		if (header == StandardHeader.MimeVersion)
		{
			return StringTable.aap(36622);
		}
		if (header == StandardHeader.ContentType)
		{
			return StringTable.aap(36635);
		}
		if (header == StandardHeader.ContentID)
		{
			return StringTable.aap(36840);
		}
		if (header == StandardHeader.ContentTransferEncoding)
		{
			return StringTable.aap(36835);
		}
		if (header == StandardHeader.ContentDescription)
		{
			return StringTable.aap(36813);
		}
		if (header == StandardHeader.ContentDisposition)
		{
			return StringTable.aap(36817);
		}
		if (header == StandardHeader.ContentLocation)
		{
			return StringTable.aap(36773);
		}
		return StringTable.aap(36790);
	}

	/// <summary>
	/// Uses exact, case-sensitive equality, unlike HeaderList's lookups. For example, the Subject
	/// name written in a different case matches nothing and returns ContentLength. ContentLength is
	/// also the fallback for null and unknown names, so those cannot be told apart from it.
	/// </summary>
	internal static StandardHeader ParseStandardHeader(string name)
	{
		if (name == StringTable.aap(36082))
		{
			return StandardHeader.ResentDate;
		}
		if (name == StringTable.aap(36046))
		{
			return StandardHeader.ResentFrom;
		}
		if (name == StringTable.aap(36058))
		{
			return StandardHeader.ResentSender;
		}
		if (name == StringTable.aap(36008))
		{
			return StandardHeader.ResentTo;
		}
		if (name == StringTable.aap(36002))
		{
			return StandardHeader.ResentCc;
		}
		if (name == StringTable.aap(36028))
		{
			return StandardHeader.ResentBcc;
		}
		if (name == StringTable.aap(36023))
		{
			return StandardHeader.ResentMessageID;
		}
		if (name == StringTable.aap(35993))
		{
			return StandardHeader.From;
		}
		if (name == StringTable.aap(35998))
		{
			return StandardHeader.Sender;
		}
		if (name == StringTable.aap(35989))
		{
			return StandardHeader.ReplyTo;
		}
		if (name == StringTable.aap(36718))
		{
			return StandardHeader.To;
		}
		if (name == StringTable.aap(36705))
		{
			return StandardHeader.Cc;
		}
		if (name == StringTable.aap(36708))
		{
			return StandardHeader.Bcc;
		}
		if (name == StringTable.aap(36728))
		{
			return StandardHeader.MessageID;
		}
		if (name == StringTable.aap(36723))
		{
			return StandardHeader.InReplyTo;
		}
		if (name == StringTable.aap(36687))
		{
			return StandardHeader.References;
		}
		if (name == StringTable.aap(36698))
		{
			return StandardHeader.Subject;
		}
		if (name == StringTable.aap(36690))
		{
			return StandardHeader.Comments;
		}
		if (name == StringTable.aap(36651))
		{
			return StandardHeader.Keywords;
		}
		if (name == StringTable.aap(36644))
		{
			return StandardHeader.Date;
		}
		if (name == StringTable.aap(36665))
		{
			return StandardHeader.ReturnPath;
		}
		if (name == StringTable.aap(36661))
		{
			return StandardHeader.Received;
		}
		if (name == StringTable.aap(36622))
		{
			return StandardHeader.MimeVersion;
		}
		if (name == StringTable.aap(36635))
		{
			return StandardHeader.ContentType;
		}
		if (name == StringTable.aap(36840))
		{
			return StandardHeader.ContentID;
		}
		if (name == StringTable.aap(36835))
		{
			return StandardHeader.ContentTransferEncoding;
		}
		if (name == StringTable.aap(36813))
		{
			return StandardHeader.ContentDescription;
		}
		if (name == StringTable.aap(36817))
		{
			return StandardHeader.ContentDisposition;
		}
		if (name == StringTable.aap(36773))
		{
			return StandardHeader.ContentLocation;
		}
		return StandardHeader.ContentLength;
	}
}
