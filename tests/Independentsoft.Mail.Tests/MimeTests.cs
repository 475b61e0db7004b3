using System;
using System.Text;
using Independentsoft.Email.Mime;
using Xunit;

public class MimeTests
{
    static Message RoundTrip(Message message)
    {
        return new Message(Encoding.UTF8.GetBytes(message.ToString()));
    }

    // Header lines as the library names them (the names come from its string table).
    static string Line(StandardHeader name, string value)
    {
        return new Header(name, value).ToString() + "\r\n";
    }

    [Fact]
    public void MultipartMessageWithAttachmentIsWrittenAndParsedBack()
    {
        Message message = new Message();
        message.From = new Mailbox("from@example.com", "From");
        message.To.Add(new Mailbox("to@example.com", "To"));
        message.MessageID = "<id-1@example.com>";
        BodyPart text = new BodyPart();
        text.ContentType = new ContentType("text", "plain", "utf-8");
        text.Body = "Hello";
        message.BodyParts.Add(text);
        byte[] data = new byte[256];
        for (int i = 0; i < data.Length; i++) data[i] = (byte)i;
        message.BodyParts.Add(new Attachment(data, "data.bin"));

        Message parsed = RoundTrip(message);

        Assert.Equal("multipart", parsed.ContentType.Type);
        Assert.Equal(2, parsed.BodyParts.Count);
        Assert.Equal("Hello", parsed.BodyParts[0].Body);
        Assert.Equal("<id-1@example.com>", parsed.MessageID);
        Assert.Single(parsed.To);
        Attachment[] attachments = parsed.GetAttachments(false);
        Assert.Single(attachments);
        Assert.Equal("data.bin", attachments[0].Name);
        Assert.Equal(data, attachments[0].GetBytes());
    }

    [Fact]
    public void AttachmentNameWithASemicolonAndSpacesIsParsedBack()
    {
        Message message = new Message();
        message.BodyParts.Add(new Attachment(new byte[] { 1, 2 }, "q1; report 2.csv"));

        Attachment attachment = RoundTrip(message).GetAttachments(false)[0];

        Assert.Equal("q1; report 2.csv", attachment.Name);
    }

    [Fact]
    public void AttachmentWithoutATypeIsWrittenAsTextPlain()
    {
        Message message = new Message();
        message.BodyParts.Add(new Attachment(new byte[] { 1, 2 }, "a.bin"));

        ContentType written = RoundTrip(message).GetAttachments(false)[0].ContentType;

        Assert.Equal("text/plain", written.Type + "/" + written.SubType);
    }

    [Fact]
    public void NestedMultipartKeepsItsOwnBoundary()
    {
        Message message = new Message();
        BodyPart alternative = new BodyPart();
        alternative.ContentType = new ContentType("multipart", "alternative");
        foreach (string subType in new[] { "plain", "html" })
        {
            BodyPart part = new BodyPart();
            part.ContentType = new ContentType("text", subType);
            part.Body = subType + " body";
            alternative.BodyParts.Add(part);
        }
        message.BodyParts.Add(alternative);
        BodyPart inline = new BodyPart();
        inline.ContentType = new ContentType("image", "png");
        inline.ContentTransferEncoding = ContentTransferEncoding.Base64;
        inline.ContentDisposition = new ContentDisposition(ContentDispositionType.Inline);
        inline.ContentDisposition.Parameters.Add(new Parameter("filename", "a.png"));
        message.BodyParts.Add(inline);

        Message parsed = RoundTrip(message);

        Assert.Equal(2, parsed.BodyParts.Count);
        Assert.Equal(2, parsed.BodyParts[0].BodyParts.Count);
        Assert.Equal("html body", parsed.BodyParts[0].BodyParts[1].Body);
        Assert.Empty(parsed.GetAttachments(false));
        Assert.Single(parsed.GetAttachments(true));
    }

    [Fact]
    public void MultipartWithoutClosingBoundaryHasNoParts()
    {
        string text = Line(StandardHeader.ContentType, "multipart/mixed; boundary=b1") + "\r\n"
            + ch.hgy(19483) + "b1\r\n" + Line(StandardHeader.ContentType, "text/plain") + "\r\nbody\r\n";

        Message parsed = new Message(Encoding.UTF8.GetBytes(text));

        Assert.Empty(parsed.BodyParts);
    }

    [Fact]
    public void QuotedPrintableBodyIsDecodedWithSoftBreaks()
    {
        string text = Line(StandardHeader.ContentType, "text/plain; charset=utf-8")
            + Line(StandardHeader.ContentTransferEncoding, MimeUtil.GetContentTransferEncodingString(ContentTransferEncoding.QuotedPrintable))
            + "\r\ncaf=C3=A9 a=3Db\r\n";

        Message parsed = new Message(Encoding.UTF8.GetBytes(text));

        Assert.Equal(ContentTransferEncoding.QuotedPrintable, parsed.ContentTransferEncoding);
        Assert.Equal("café a=b", parsed.Body.TrimEnd());
    }

    [Fact]
    public void Base64BodyIsDecodedAcrossLines()
    {
        string text = Line(StandardHeader.ContentTransferEncoding, MimeUtil.GetContentTransferEncodingString(ContentTransferEncoding.Base64))
            + "\r\nAAEC\r\nAwQF\r\n";

        Message parsed = new Message(Encoding.UTF8.GetBytes(text));

        Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 5 }, parsed.GetBytes());
    }

    [Fact]
    public void NonAsciiSubjectIsWrittenAsEncodedWord()
    {
        Message message = new Message();
        message.Subject = "Grüße";

        string header = message.Headers[StandardHeader.Subject].Value;

        Assert.DoesNotContain("ü", header);
        Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Grüße")), header);
    }

    [Fact]
    public void FoldedHeaderLineIsJoinedAndLineWithoutSeparatorIsRejected()
    {
        Message parsed = new Message(Encoding.UTF8.GetBytes("X-Long: first\r\n\tsecond\r\n\r\nbody"));
        Assert.Equal("first second", parsed.Headers["X-Long"].Value);

        Assert.Throws<MessageFormatException>(() => new Message(Encoding.UTF8.GetBytes("no separator here\r\n\r\nbody")));
    }

    [Fact]
    public void ImapSearchNotNegatesTheKeyAddedAfterIt()
    {
        Independentsoft.Email.Imap.SearchCriteria criteria = new Independentsoft.Email.Imap.SearchCriteria();
        criteria.Seen = true;
        criteria.Flagged = true;
        criteria.Add("NOT");
        criteria.Deleted = true;

        Assert.Equal("SEEN FLAGGED NOT DELETED", criteria.ToString());
    }
}
