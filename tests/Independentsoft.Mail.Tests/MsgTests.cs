using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Independentsoft.IO.StructuredStorage;
using Xunit;
using CfStream = Independentsoft.IO.StructuredStorage.Stream;
using Mime = Independentsoft.Email.Mime;
using Msg = Independentsoft.Msg;

public class MsgTests
{
    static readonly byte[] Data = Encoding.UTF8.GetBytes("col1,col2\n1,2\n");

    static Msg.Message Sample()
    {
        Msg.Message message = new Msg.Message();
        message.Subject = "Quarterly report";
        message.Body = "The report is attached.";
        message.SenderName = "Sender";
        message.SenderEmailAddress = "sender@example.com";
        foreach (Msg.RecipientType type in new[] { Msg.RecipientType.To, Msg.RecipientType.Cc })
        {
            Msg.Recipient recipient = new Msg.Recipient();
            recipient.RecipientType = type;
            recipient.DisplayName = type.ToString();
            recipient.EmailAddress = type + "@example.com";
            message.Recipients.Add(recipient);
        }
        message.Attachments.Add(new Msg.Attachment("report.csv", Data));
        return message;
    }

    static IEnumerable<DirectoryEntry> All(DirectoryEntryList entries)
    {
        foreach (DirectoryEntry entry in entries)
        {
            yield return entry;
            if (entry is Storage)
                foreach (DirectoryEntry child in All(((Storage)entry).DirectoryEntries)) yield return child;
        }
    }

    [Fact]
    public void SavedMessageIsACompoundFileWithRecipientAndAttachmentStorages()
    {
        MemoryStream output = new MemoryStream();
        Sample().Save(output);

        CompoundFile file = new CompoundFile(new MemoryStream(output.ToArray()));

        // Two recipient storages, one attachment storage and the named-property storage.
        Assert.Equal(4, file.Root.DirectoryEntries.OfType<Storage>().Count());
        Assert.Contains(All(file.Root.DirectoryEntries).OfType<CfStream>(), s => s.Buffer != null && s.Buffer.SequenceEqual(Data));
        Assert.Contains(All(file.Root.DirectoryEntries).OfType<CfStream>(), s => s.Buffer != null && Encoding.UTF8.GetString(s.Buffer) == "Quarterly report");
    }

    [Fact]
    public void NamedPropertiesAreWrittenWhereTheReaderLooksForThem()
    {
        Msg.Message message = Sample();
        Msg.ExtendedProperty property = new Msg.ExtendedProperty(new Msg.ExtendedPropertyName("X-Custom", Msg.StandardPropertySet.PublicStrings));
        property.Tag.Type = Msg.PropertyType.Integer32;
        property.Value = BitConverter.GetBytes(7);
        message.ExtendedProperties.Add(property);

        CompoundFile file = new CompoundFile(new MemoryStream(message.GetBytes()));

        Storage names = (Storage)file.Root.DirectoryEntries["__nameid_version1.0"];
        byte[] entries = ((CfStream)names.DirectoryEntries["__substg1.0_00030102"]).Buffer;
        byte[] strings = ((CfStream)names.DirectoryEntries["__substg1.0_00040102"]).Buffer;
        Assert.Equal(8, entries.Length);
        // Kind bit 1 (a name) with the PublicStrings set (index 2): low word 2 << 1 | 1.
        Assert.Equal(5, BitConverter.ToUInt16(entries, 4));
        Assert.Equal("X-Custom", Encoding.Unicode.GetString(strings, 4, BitConverter.ToInt32(strings, 0)));
    }

    [Fact]
    public void EmbeddedMessageKeepsAnExtendedPropertyItsParentAlsoHas()
    {
        Msg.Message outer = Sample();
        Msg.Message inner = new Msg.Message();
        inner.Subject = "Inner";
        foreach (Msg.Message message in new[] { outer, inner })
        {
            Msg.ExtendedProperty property = new Msg.ExtendedProperty(new Msg.ExtendedPropertyName("X-Custom", Msg.StandardPropertySet.PublicStrings));
            property.Tag.Type = Msg.PropertyType.Integer32;
            property.Value = BitConverter.GetBytes(message == inner ? 9 : 7);
            message.ExtendedProperties.Add(property);
        }
        Msg.Attachment attachment = new Msg.Attachment();
        attachment.EmbeddedMessage = inner;
        outer.Attachments.Add(attachment);

        CompoundFile file = new CompoundFile(new MemoryStream(outer.GetBytes()));

        Storage embedded = All(file.Root.DirectoryEntries).OfType<Storage>().Single(s => s.Name == ch.hgy(119033));
        byte[] properties = ((CfStream)embedded.DirectoryEntries[ch.hgy(116204)]).Buffer;
        // Entries are 16 bytes each up to the end of the stream; a named tag has an id of 0x8000 or more.
        Assert.Contains(Enumerable.Range(0, (properties.Length - 24) / 16).Select(i => properties.Length - 16 * (i + 1)),
            k => BitConverter.ToUInt32(properties, k) >> 16 >= 0x8000 && BitConverter.ToInt32(properties, k + 8) == 9);
    }

    [Fact]
    public void MessageConvertsToMime()
    {
        Mime.Message mime = Sample().ConvertToMimeMessage();

        Assert.Single(mime.To);
        Assert.Single(mime.Cc);
        Assert.Equal("To@example.com", mime.To[0].EmailAddress);
        Mime.Attachment[] attachments = mime.GetAttachments(true);
        Assert.Single(attachments);
        Assert.Equal(Data, attachments[0].GetBytes());
        Assert.Equal("The report is attached.", mime.BodyParts[0].BodyParts[0].BodyParts[0].Body);
    }

    [Fact]
    public void MessageWithANestedMessageConvertsToMultipartMixed()
    {
        Msg.Message message = Sample();
        Msg.Attachment attachment = new Msg.Attachment();
        attachment.EmbeddedMessage = new Msg.Message();
        attachment.EmbeddedMessage.Subject = "Inner";
        message.Attachments.Add(attachment);

        Mime.Message mime = message.ConvertToMimeMessage();

        Assert.Equal("multipart", mime.ContentType.Type);
        Assert.Equal("mixed", mime.ContentType.SubType);
    }

    [Fact]
    public void MimeConvertsToMessage()
    {
        Mime.Message mime = new Mime.Message();
        mime.Subject = "From MIME";
        mime.From = new Mime.Mailbox("from@example.com", "From");
        mime.To.Add(new Mime.Mailbox("to@example.com", "To"));
        mime.ContentType = new Mime.ContentType("multipart", "mixed");
        Mime.BodyPart text = new Mime.BodyPart();
        text.ContentType = new Mime.ContentType("text", "plain");
        text.Body = "Body text";
        mime.BodyParts.Add(text);
        mime.BodyParts.Add(new Mime.Attachment(Data, "data.csv"));

        Msg.Message message = new Msg.Message(mime);

        Assert.Equal("From MIME", message.Subject);
        Assert.Equal("Body text", message.Body);
        Assert.Single(message.Recipients);
        Assert.Equal("to@example.com", message.Recipients[0].EmailAddress);
        Assert.Single(message.Attachments);
        Assert.Equal(Data, message.Attachments[0].Data);
    }

    [Fact]
    public void RtfBodyIsStoredCompressedWithItsSizesAndReadBack()
    {
        Msg.Message message = new Msg.Message();
        byte[] rtf = Encoding.ASCII.GetBytes("{\\rtf1 hello}");

        message.BodyRtf = rtf;

        byte[] stored = message.RtfCompressed;
        Assert.Equal(stored.Length - 4, BitConverter.ToInt32(stored, 0));
        Assert.Equal(rtf.Length, BitConverter.ToInt32(stored, 4));
        Assert.Equal(rtf, message.BodyRtf);
    }

    [Fact]
    public void CompressedRtfBodyIsExpandedWithThePresetDictionary()
    {
        Msg.Message message = new Msg.Message();
        // The example of MS-OXRTFCP: its back-references point into the preset RTF dictionary.
        message.RtfCompressed = new byte[] {
            0x2d, 0x00, 0x00, 0x00, 0x2b, 0x00, 0x00, 0x00, 0x4c, 0x5a, 0x46, 0x75, 0xf1, 0xc5, 0xc7, 0xa7,
            0x03, 0x00, 0x0a, 0x00, 0x72, 0x63, 0x70, 0x67, 0x31, 0x32, 0x35, 0x42, 0x32, 0x0a, 0xf3, 0x20,
            0x68, 0x65, 0x6c, 0x09, 0x00, 0x20, 0x62, 0x77, 0x05, 0xb0, 0x6c, 0x64, 0x7d, 0x0a, 0x80, 0x0f, 0xa0 };

        Assert.Equal("{\\rtf1\\ansi\\ansicpg1252\\pard hello world}\r\n", Encoding.ASCII.GetString(message.BodyRtf));
    }

    [Fact]
    public void HtmlTextSetOnAMessageWithASingleByteCodePageReadsBack()
    {
        Msg.Message message = new Msg.Message();
        message.InternetCodePage = 1252;

        message.BodyHtmlText = "<p>Gr\u00fc\u00dfe</p>";

        Assert.Equal("<p>Gr\u00fc\u00dfe</p>", message.BodyHtmlText);
    }

    [Fact]
    public void MessageWithOnlyAnRtfBodyGivesItsHtmlText()
    {
        Msg.Message message = new Msg.Message();
        message.BodyRtf = Encoding.ASCII.GetBytes("{\\rtf1\\ansi\\ansicpg1252{\\fonttbl{\\f0 Arial;}}\\pard hello world}");

        Assert.Contains("hello world", message.BodyHtmlText);
    }
}
