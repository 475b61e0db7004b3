using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Independentsoft.Exchange;
using Independentsoft.IO.StructuredStorage;
using Xunit;
using CfStream = Independentsoft.IO.StructuredStorage.Stream;
using Msg = Independentsoft.Msg;

/// <summary>Saving an item as .msg (GetMessageFile) and conversations, against the stand-in.</summary>
[Collection("exchange")]
public class MsgFileTests
{
    private readonly ServerFixture server;

    public MsgFileTests(ServerFixture server)
    {
        this.server = server;
    }

    // The .msg is opened again as the compound file it is: the Msg reader sits behind a licence check
    // (refusing), and the writer's stream names are hidden-string placeholders, so the test finds the
    // values by content and the recipient by its storage.
    private static CompoundFile SaveAndOpen(Msg.Message message)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".msg");
        message.Save(path);
        try { using (FileStream stream = File.OpenRead(path)) return new CompoundFile(stream); } finally { File.Delete(path); }
    }

    private static IEnumerable<byte[]> Buffers(DirectoryEntryList entries)
    {
        return entries.OfType<CfStream>().Select(s => s.Buffer).Where(b => b != null);
    }

    private static bool Holds(DirectoryEntryList entries, string text)
    {
        return Buffers(entries).Any(b => Encoding.UTF8.GetString(b) == text || Encoding.Unicode.GetString(b) == text);
    }

    [Fact]
    public void ItemSavedAsMsgKeepsSubjectBodyRecipientAndAttachment()
    {
        Service service = server.NewService();
        Message message = new Message();
        message.Subject = "Saved as msg";
        message.Body = new Body("Body of the saved message");
        message.ToRecipients.Add(new Mailbox("bob@example.com", "Bob"));
        ItemId id = service.CreateItem(message, StandardFolder.Drafts);
        service.CreateAttachment(new FileAttachment(Encoding.UTF8.GetBytes("a,b\n1,2\n"), "data.csv"), id);

        Msg.Message msg = service.GetMessageFile(id);
        CompoundFile file = SaveAndOpen(msg);

        Assert.Equal("Saved as msg", msg.Subject);
        Assert.True(Holds(file.Root.DirectoryEntries, "Saved as msg"));
        Assert.True(Holds(file.Root.DirectoryEntries, "Body of the saved message"));
        List<Storage> storages = file.Root.DirectoryEntries.OfType<Storage>().ToList();
        Assert.Single(storages, s => Holds(s.DirectoryEntries, "bob@example.com") && Holds(s.DirectoryEntries, "Bob"));
        Assert.Single(storages, s => Buffers(s.DirectoryEntries).Any(b => Encoding.UTF8.GetString(b) == "a,b\n1,2\n"));
    }

    [Fact]
    public void CustomPropertyAskedForIsSavedAsANamedPropertyOfTheMsg()
    {
        Service service = server.NewService();
        PropertyName project = new PropertyName("X-Project", StandardPropertySet.PublicStrings, MapiPropertyType.String);
        Message message = new Message();
        message.Subject = "With a custom property";
        message.ExtendedProperties.Add(new ExtendedProperty(project, "Apollo"));
        ItemId id = service.CreateItem(message, StandardFolder.Drafts);

        CompoundFile file = SaveAndOpen(service.GetMessageFile(id, new List<ExtendedPropertyPath> { project }));

        Storage names = (Storage)file.Root.DirectoryEntries["__nameid_version1.0"];
        byte[] strings = ((CfStream)names.DirectoryEntries["__substg1.0_00040102"]).Buffer;
        Assert.Equal("X-Project", Encoding.Unicode.GetString(strings, 4, BitConverter.ToInt32(strings, 0)));
        Assert.True(Holds(file.Root.DirectoryEntries, "Apollo"));
    }

    [Fact]
    public void ConversationItemsAreTheItemsOfTheConversation()
    {
        Service service = server.NewService();
        Message first = new Message();
        first.Subject = "Launch plan";
        ItemId id = service.CreateItem(first, StandardFolder.Drafts);
        Message reply = new Message();
        reply.Subject = "RE: Launch plan";
        service.CreateItem(reply, StandardFolder.Inbox);
        ItemId conversationId = service.GetItem(id).ConversationId;

        IList<ConversationItemResponse> responses = service.GetConversationItems(new ConversationRequest(conversationId));

        Assert.Equal(conversationId.Id, responses[0].ConversationId.Id);
        Assert.Equal(new[] { "Launch plan", "RE: Launch plan" }, responses[0].Nodes.Select(n => n.Items[0].Subject));
    }

    [Fact]
    public void ConversationKeepsAMailMessageAsAMessage()
    {
        Service service = server.NewService();
        Message message = new Message();
        message.Subject = "Budget";
        message.ItemClass = "IPM.Note";
        message.ToRecipients.Add(new Mailbox("bob@example.com"));
        ItemId conversationId = service.GetItem(service.CreateItem(message, StandardFolder.Inbox)).ConversationId;

        IList<ConversationItemResponse> responses = service.GetConversationItems(new ConversationRequest(conversationId));

        Message read = Assert.IsType<Message>(Assert.Single(responses[0].Nodes).Items[0]);
        Assert.Equal("bob@example.com", Assert.Single(read.ToRecipients).EmailAddress);
    }
}
