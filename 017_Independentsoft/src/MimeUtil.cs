/*
 * Converts between MIME enum values and the strings that ch.hgy returns for fixed numeric keys,
 * using pairs of parse and format methods. Each parser sends null to a fixed default enum value
 * and also falls back to a default for any string it does not recognize. All parsers except the
 * standard-header one normalize case before comparing. Each non-default enum value is formatted
 * from the same key its parser tests. The methods are static, share no state and can be called in
 * any order.
 */
using Independentsoft.Email.Mime;
using System;

internal partial class MimeUtil
{
    /// <summary>
    /// Null input returns Binary before ToUpper is reached, since calling ToUpper on null would
    /// throw.
    /// </summary>
    internal static HeaderEncoding ParseHeaderEncoding(string value)
    {
        if (value == null)
        {
            return HeaderEncoding.Binary;
        }

        value = value.ToUpper();

        // Because the input is uppercased first, mixed-case input matches only if its uppercase
        // form equals the ch.hgy(19459) string; every other string yields Binary.
        if (value == ch.hgy(19459))
        {
            return HeaderEncoding.QuotedPrintable;
        }
        else
        {
            return HeaderEncoding.Binary;
        }
    }

    /// <summary>
    /// Only QuotedPrintable gets key 19459, the one ParseHeaderEncoding tests; Binary and any other
    /// value get key 19469, which that parser never tests.
    /// </summary>
    internal static string GetHeaderEncodingString(HeaderEncoding encoding)
    {
        if (encoding == HeaderEncoding.QuotedPrintable)
        {
            return ch.hgy(19459);
        }
        else
        {
            return ch.hgy(19469);
        }
    }

    /// <summary>
    /// Returns SevenBit for null and for any string that matches none of the four keys after
    /// lowercasing, so an unrecognized encoding token is mapped to SevenBit rather than rejected.
    /// </summary>
    internal static ContentTransferEncoding ParseContentTransferEncoding(string value)
    {
        if (value == null)
        {
            return ContentTransferEncoding.SevenBit;
        }
        else
        {
            // Lowercased before the comparisons; the null check above keeps this instance call
            // from throwing.
            value = value.ToLower();

            if (value == ch.hgy(19471))
            {
                return ContentTransferEncoding.Base64;
            }
            else if (value == ch.hgy(19958))
            {
                return ContentTransferEncoding.QuotedPrintable;
            }
            else if (value == ch.hgy(19943))
            {
                return ContentTransferEncoding.EightBit;
            }
            else if (value == ch.hgy(19948))
            {
                return ContentTransferEncoding.Binary;
            }
            else
            {
                return ContentTransferEncoding.SevenBit;
            }
        }
    }

    /// <summary>
    /// Base64, QuotedPrintable, EightBit and Binary use the same four keys that
    /// ParseContentTransferEncoding tests.
    /// </summary>
    internal static string GetContentTransferEncodingString(ContentTransferEncoding encoding)
    {
        switch (encoding)
        {
            case ContentTransferEncoding.Base64: return ch.hgy(19471);
            case ContentTransferEncoding.QuotedPrintable: return ch.hgy(19958);
            case ContentTransferEncoding.EightBit: return ch.hgy(19943);
            case ContentTransferEncoding.Binary: return ch.hgy(19948);
            // SevenBit, and any value not listed above, gets key 19947;
            // ParseContentTransferEncoding never tests that key and already maps anything
            // unmatched to SevenBit.
            default: return ch.hgy(19947);
        }
    }

    /// <summary>
    /// Inline maps to key 19550, the one ParseContentDispositionType tests; Attachment and every
    /// other value map to key 19920.
    /// </summary>
    internal static string GetContentDispositionTypeString(ContentDispositionType type)
    {
        switch (type)
        {
            case ContentDispositionType.Inline: return ch.hgy(19550);
            default: return ch.hgy(19920);
        }
    }

    /// <summary>
    /// Null, and any string that does not equal the 19550 key after normalization, give Attachment.
    /// </summary>
    internal static ContentDispositionType ParseContentDispositionType(string value)
    {
        if (value == null)
        {
            return ContentDispositionType.Attachment;
        }
        else
        {
            // Unlike the other parsers, this one trims surrounding whitespace as well as
            // lowercasing, so padded input such as a value with trailing spaces can still match.
            value = value.ToLower().Trim();
            if (value == ch.hgy(19550))
            {
                return ContentDispositionType.Inline;
            }
            else
            {
                return ContentDispositionType.Attachment;
            }
        }
    }

    /// <summary>
    /// Each listed header maps to its own fixed key, and ParseStandardHeader tests these same keys
    /// in the same order for the reverse lookup.
    /// </summary>
    internal static string GetStandardHeaderString(StandardHeader header)
    {
        switch (header)
        {
            case StandardHeader.ResentDate: return ch.hgy(19931);
            case StandardHeader.ResentFrom: return ch.hgy(19919);
            case StandardHeader.ResentSender: return ch.hgy(19891);
            case StandardHeader.ResentTo: return ch.hgy(19873);
            case StandardHeader.ResentCc: return ch.hgy(19883);
            case StandardHeader.ResentBcc: return ch.hgy(19869);
            case StandardHeader.ResentMessageID: return ch.hgy(19840);
            case StandardHeader.From: return ch.hgy(19826);
            case StandardHeader.Sender: return ch.hgy(19839);
            case StandardHeader.ReplyTo: return ch.hgy(19814);
            case StandardHeader.To: return ch.hgy(19823);
            case StandardHeader.Cc: return ch.hgy(19818);
            case StandardHeader.Bcc: return ch.hgy(19797);
            case StandardHeader.MessageID: return ch.hgy(19793);
            case StandardHeader.InReplyTo: return ch.hgy(19780);
            case StandardHeader.References: return ch.hgy(19784);
            case StandardHeader.Subject: return ch.hgy(19763);
            case StandardHeader.Comments: return ch.hgy(19771);
            case StandardHeader.Keywords: return ch.hgy(19756);
            case StandardHeader.Date: return ch.hgy(19733);
            case StandardHeader.ReturnPath: return ch.hgy(19730);
            case StandardHeader.Received: return ch.hgy(19718);
            case StandardHeader.MimeVersion: return ch.hgy(19727);
            case StandardHeader.ContentType: return ch.hgy(20220);
            case StandardHeader.ContentID: return ch.hgy(20193);
            case StandardHeader.ContentTransferEncoding: return ch.hgy(20180);
            case StandardHeader.ContentDescription: return ch.hgy(20174);
            case StandardHeader.ContentDisposition: return ch.hgy(20154);
            case StandardHeader.ContentLocation: return ch.hgy(20118);
            // ContentLength has no case of its own and lands here with key 20103, as does any
            // value not listed above.
            default: return ch.hgy(20103);
        }
    }

    internal static StandardHeader ParseStandardHeader(string name)
    {
        // Comparison uses string ==, which is exact and ordinal, with no case folding or trimming;
        // a name that differs from a key only in letter case falls through every branch to
        // ContentLength.
        if (name == ch.hgy(19931))
        {
            return StandardHeader.ResentDate;
        }
        else if (name == ch.hgy(19919))
        {
            return StandardHeader.ResentFrom;
        }
        else if (name == ch.hgy(19891))
        {
            return StandardHeader.ResentSender;
        }
        else if (name == ch.hgy(19873))
        {
            return StandardHeader.ResentTo;
        }
        else if (name == ch.hgy(19883))
        {
            return StandardHeader.ResentCc;
        }
        else if (name == ch.hgy(19869))
        {
            return StandardHeader.ResentBcc;
        }
        else if (name == ch.hgy(19840))
        {
            return StandardHeader.ResentMessageID;
        }
        else if (name == ch.hgy(19826))
        {
            return StandardHeader.From;
        }
        else if (name == ch.hgy(19839))
        {
            return StandardHeader.Sender;
        }
        else if (name == ch.hgy(19814))
        {
            return StandardHeader.ReplyTo;
        }
        else if (name == ch.hgy(19823))
        {
            return StandardHeader.To;
        }
        else if (name == ch.hgy(19818))
        {
            return StandardHeader.Cc;
        }
        else if (name == ch.hgy(19797))
        {
            return StandardHeader.Bcc;
        }
        else if (name == ch.hgy(19793))
        {
            return StandardHeader.MessageID;
        }
        else if (name == ch.hgy(19780))
        {
            return StandardHeader.InReplyTo;
        }
        else if (name == ch.hgy(19784))
        {
            return StandardHeader.References;
        }
        else if (name == ch.hgy(19763))
        {
            return StandardHeader.Subject;
        }
        else if (name == ch.hgy(19771))
        {
            return StandardHeader.Comments;
        }
        else if (name == ch.hgy(19756))
        {
            return StandardHeader.Keywords;
        }
        else if (name == ch.hgy(19733))
        {
            return StandardHeader.Date;
        }
        else if (name == ch.hgy(19730))
        {
            return StandardHeader.ReturnPath;
        }
        else if (name == ch.hgy(19718))
        {
            return StandardHeader.Received;
        }
        else if (name == ch.hgy(19727))
        {
            return StandardHeader.MimeVersion;
        }
        else if (name == ch.hgy(20220))
        {
            return StandardHeader.ContentType;
        }
        else if (name == ch.hgy(20193))
        {
            return StandardHeader.ContentID;
        }
        else if (name == ch.hgy(20180))
        {
            return StandardHeader.ContentTransferEncoding;
        }
        else if (name == ch.hgy(20174))
        {
            return StandardHeader.ContentDescription;
        }
        else if (name == ch.hgy(20154))
        {
            return StandardHeader.ContentDisposition;
        }
        else if (name == ch.hgy(20118))
        {
            return StandardHeader.ContentLocation;
        }
        else
        {
            // Any name that matches none of the keys returns ContentLength; the key 20103 that
            // GetStandardHeaderString uses for ContentLength is not among the keys tested above.
            return StandardHeader.ContentLength;
        }
    }
}
