using System;
using Independentsoft.Exchange;
using Xunit;

[Collection("exchange")]
public class JobTests
{
    private readonly ServerFixture server;

    public JobTests(ServerFixture server)
    {
        this.server = server;
    }

    private static Message NewMessage(string subject)
    {
        Message message = new Message();
        message.Subject = subject;
        message.Body = new Body("Body text");
        message.ToRecipients.Add(new Mailbox("bob@example.com"));
        return message;
    }

    [Fact]
    public void CreatedItemIsReadBackByGetItem()
    {
        Service service = server.NewService();

        ItemId id = service.CreateItem(NewMessage("Created"), StandardFolder.Drafts);
        Item item = service.GetItem(id);

        Assert.IsType<Message>(item);
        Assert.Equal("Created", item.Subject);
        Assert.Equal(id.Id, item.ItemId.Id);
    }

    [Fact]
    public void FindItemListsTheItemsOfAFolder()
    {
        Service service = server.NewService();
        service.CreateItem(NewMessage("In notes"), StandardFolder.Notes);

        FindItemResponse response = service.FindItem(StandardFolder.Notes);

        Assert.Single(response.Items);
        Assert.Equal(ResponseClass.Success, response.ResponseClass);
    }

    [Fact]
    public void FindFolderListsTheMailboxFolders()
    {
        FindFolderResponse response = server.NewService().FindFolder(new StandardFolderId(StandardFolder.MailboxRoot));

        Assert.Contains(response.Folders, f => f.DisplayName == "inbox");
    }

    [Fact]
    public void SentMessageIsSavedInSentItems()
    {
        Service service = server.NewService();

        ItemInfoResponse response = service.Send(NewMessage("Sent"));
        FindItemResponse sent = service.FindItem(StandardFolder.SentItems);

        Assert.Equal(ResponseClass.Success, response.ResponseClass);
        Assert.Contains(sent.Items, i => i.ItemId.Id == response.Items[0].ItemId.Id);
    }

    [Fact]
    public void DeletedItemIsGoneAndGetItemRaisesTheServersError()
    {
        Service service = server.NewService();
        ItemId id = service.CreateItem(NewMessage("To delete"), StandardFolder.Drafts);

        Response response = service.DeleteItem(id);
        ServiceRequestException error = Assert.Throws<ServiceRequestException>(() => service.GetItem(id));

        Assert.Equal(ResponseClass.Success, response.ResponseClass);
        Assert.Contains("not found", error.Message);
    }
}
