using System;
using System.IO;
using System.Text;
using Independentsoft.IO.StructuredStorage;
using Independentsoft.Json.Parser;
using Mime = Independentsoft.Email.Mime;
using Msg = Independentsoft.Msg;

// Runs the mail library's local-file jobs on input it makes, in a folder given as the first
// argument (a new temporary folder when none is given), and prints what it reads back.
class Program
{
    static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "mail-example-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);

        CompoundFileJob(Path.Combine(folder, "sample.cfb"));
        MimeJob(Path.Combine(folder, "sample.eml"));
        MsgJob(Path.Combine(folder, "sample.msg"));
        JsonJob();

        return 0;
    }

    static void CompoundFileJob(string path)
    {
        CompoundFile file = new CompoundFile();
        Storage storage = new Storage("Folder");
        storage.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("Small", Encoding.UTF8.GetBytes("a short stream")));
        storage.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("Large", new byte[10000]));
        file.Root.DirectoryEntries.Add(storage);
        file.Root.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("Top", new byte[] { 1, 2, 3 }));
        File.WriteAllBytes(path, file.GetBytes());

        using (FileStream input = File.OpenRead(path))
        {
            CompoundFile read = new CompoundFile(input);
            Console.WriteLine("compound file " + path + ": " + new FileInfo(path).Length + " bytes");
            Print(read.Root.DirectoryEntries, "  ");
        }
    }

    static void Print(DirectoryEntryList entries, string indent)
    {
        foreach (DirectoryEntry entry in entries)
        {
            Console.WriteLine(indent + entry.Name + " (" + entry.GetType().Name + ", " + entry.Size + " bytes)");

            if (entry is Storage)
            {
                Print(((Storage)entry).DirectoryEntries, indent + "  ");
            }
        }
    }

    static void MimeJob(string path)
    {
        Mime.Message message = new Mime.Message();
        message.From = new Mime.Mailbox("sender@example.com", "Sender");
        message.To.Add(new Mime.Mailbox("to@example.com", "Recipient"));
        message.Subject = "Report für März";
        message.Date = new DateTime(2026, 3, 1, 9, 30, 0);

        Mime.BodyPart text = new Mime.BodyPart();
        text.ContentType = new Mime.ContentType("text", "plain", "utf-8");
        text.ContentTransferEncoding = Mime.ContentTransferEncoding.Base64;
        text.Body = "Hello, the report is attached.";
        message.BodyParts.Add(text);
        message.BodyParts.Add(new Mime.Attachment(Encoding.UTF8.GetBytes("col1,col2\n1,2\n"), "report.csv"));

        File.WriteAllText(path, message.ToString());

        Mime.Message parsed = new Mime.Message(File.ReadAllBytes(path));
        Console.WriteLine("mime " + path + ": " + parsed.Headers.Count + " headers, " + parsed.BodyParts.Count + " parts, multipart " + parsed.ContentType.Type + "/" + parsed.ContentType.SubType);
        Console.WriteLine("  text part: " + parsed.BodyParts[0].Body);
        foreach (Mime.Attachment attachment in parsed.GetAttachments(true))
        {
            Console.WriteLine("  attachment " + attachment.Name + ": " + attachment.GetBytes().Length + " bytes");
        }
    }

    static void MsgJob(string path)
    {
        Msg.Message message = new Msg.Message();
        message.Subject = "Quarterly report";
        message.Body = "The report is attached.";
        message.SenderName = "Sender";
        message.SenderEmailAddress = "sender@example.com";
        message.ClientSubmitTime = new DateTime(2026, 3, 1, 9, 30, 0);
        Msg.Recipient recipient = new Msg.Recipient();
        recipient.RecipientType = Msg.RecipientType.To;
        recipient.DisplayName = "Recipient";
        recipient.EmailAddress = "to@example.com";
        message.Recipients.Add(recipient);
        message.Attachments.Add(new Msg.Attachment("report.csv", Encoding.UTF8.GetBytes("col1,col2\n1,2\n")));

        File.Delete(path);
        message.Save(path);
        Console.WriteLine("msg " + path + ": " + new FileInfo(path).Length + " bytes");

        using (FileStream input = File.OpenRead(path))
        {
            CompoundFile file = new CompoundFile(input);
            Console.WriteLine("  storages and streams: " + file.Root.DirectoryEntries.Count);
        }

        Mime.Message mime = message.ConvertToMimeMessage();
        Console.WriteLine("  as MIME: " + mime.BodyParts.Count + " parts, " + mime.To.Count + " To, " + mime.GetAttachments(true).Length + " attachment");

        try
        {
            Msg.Message opened = new Msg.Message(path);
            Console.WriteLine("  opened: " + opened.Recipients.Count + " recipients, " + opened.Attachments.Count + " attachments, subject " + opened.Subject);
        }
        catch (ApplicationException e)
        {
            Console.WriteLine("  open refused by the licence check: " + e.Message);
        }
    }

    static void JsonJob()
    {
        string text = "{\"name\":\"mail\",\"count\":3,\"ok\":true,\"tags\":[\"a\",\"b\\n\"],\"inner\":{\"x\":-1.5e2},\"none\":null}";
        JsonObject root = (JsonObject)new JsonParser(new StringReader(text)).Parse();
        Console.WriteLine("json: " + root.Members.Count + " members, name=" + root.GetStringValue("name") + ", count=" + root.GetIntValue("count") + ", ok=" + root.GetBooleanValue("ok") + ", tags=" + root.GetStringArrayValues("tags").Count + ", inner.x=" + root.GetObjectValue("inner").GetDoubleValue("x"));
    }
}
