using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Independentsoft.Webdav.Exchange;
using Independentsoft.Webdav.Exchange.Sql;
using Xunit;
using ContentMessage = Independentsoft.Webdav.Exchange.ContentClass.Message;

[Collection("server")]
public class JobTests
{
    private static readonly PropertyName Subject = new PropertyName("subject", "urn:schemas:httpmail:");
    private readonly ServerFixture fixture;
    private readonly Resource resource;
    private readonly string folder;

    public JobTests(ServerFixture fixture)
    {
        this.fixture = fixture;
        resource = fixture.NewResource();
        folder = resource.Mailbox.Inbox.TrimEnd('/') + "/t" + Guid.NewGuid().ToString("N");
        Assert.True(resource.CreateFolder(folder));
    }

    private void Put(string name, string text)
    {
        resource.Upload(folder + "/" + name, new MemoryStream(Encoding.UTF8.GetBytes(text)));
    }

    [Fact]
    public void SearchListsTheFolderAndFiltersWithWhere()
    {
        Put("a.txt", "a");
        Put("b.txt", "b");
        resource.SetProperty(folder + "/b.txt", "subject", "urn:schemas:httpmail:", "Budget");

        SearchResult all = new SearchResult(resource.Search(folder, new SqlQuery(new Select(Subject), new From(folder))));
        Where where = new Where();
        where.Add(new Condition(Subject, Operator.Equals, "Budget"));
        SearchResult some = new SearchResult(resource.Search(folder, new SqlQuery(new Select(Subject), new From(folder), where)));

        Assert.Equal(new[] { "a.txt", "b.txt" }, all.Record.Select(r => r.Address.Substring(r.Address.LastIndexOf('/') + 1)));
        Assert.EndsWith("/b.txt", Assert.Single(some.Record).Address);
        Assert.Equal("Budget", Assert.Single(some.Record[0].Property).Value);
    }

    [Fact]
    public void SetPropertyThenGetPropertiesReadsItBackAndRemoveDropsIt()
    {
        Put("p.txt", "p");
        string address = folder + "/p.txt";

        resource.SetProperty(address, "subject", "urn:schemas:httpmail:", "Q3 draft");
        Assert.Equal("Q3 draft", Assert.Single(resource.GetProperties(address, new[] { Subject })).Value);

        resource.RemoveProperty(address, Subject);
        Assert.Empty(resource.GetProperties(address, new[] { Subject }));
    }

    [Fact]
    public void CreateItemWritesItsPropertiesAtItsAddress()
    {
        ContentMessage message = new ContentMessage { Address = folder + "/m.eml", Subject = "Hello", Body = "Text" };

        resource.CreateItem(message, true);

        Property[] read = resource.GetProperties(message.Address, new[] { Subject, new PropertyName("outlookmessageclass", "http://schemas.microsoft.com/exchange/") });
        Assert.Equal(new[] { "Hello", "IPM.Note" }, read.Select(p => p.Value));
    }

    [Fact]
    public void UploadedItemDownloadsUnchanged()
    {
        Put("r.txt", "Meeting at ten.");
        MemoryStream content = new MemoryStream();

        resource.Download(folder + "/r.txt", content);

        Assert.Equal("Meeting at ten.", Encoding.UTF8.GetString(content.ToArray()));
    }

    [Fact]
    public void MoveSendsMoveForTheSourceAndSurfacesTheRefusal()
    {
        // Move writes its Destination header through the hidden-string table; with the placeholder
        // name the server cannot find a destination, answers 400 and the item stays.
        Put("v.txt", "v");
        string source = folder + "/v.txt";

        WebException refused = Assert.Throws<WebException>(() => resource.Move(source, folder + "/w.txt"));

        Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)refused.Response).StatusCode);
        Assert.Contains("MOVE " + new Uri(source).AbsolutePath, fixture.Server.Requests);
        Assert.True(fixture.Server.Exists(source));
    }

    [Fact]
    public void DeleteRemovesTheItemAndAMissingOneThrows()
    {
        Put("d.txt", "d");

        Assert.True(resource.Delete(folder + "/d.txt"));
        Assert.False(fixture.Server.Exists(folder + "/d.txt"));
        Assert.Throws<WebException>(() => resource.Delete(folder + "/d.txt"));
    }

    [Fact]
    public void LockBlocksDeleteUntilUnlocked()
    {
        Put("l.txt", "l");
        string address = folder + "/l.txt";

        ActiveLock activeLock = resource.Lock(address);

        Assert.Equal(LockScope.Exclusive, activeLock.Scope);
        Assert.StartsWith("opaquelocktoken:", Assert.Single(activeLock.Token));
        Assert.True(resource.IsLocked(address));
        WebException locked = Assert.Throws<WebException>(() => resource.Delete(address));
        Assert.Equal(423, (int)((HttpWebResponse)locked.Response).StatusCode);

        Assert.True(resource.Unlock(address, activeLock));
        Assert.True(resource.Delete(address));
    }
}
