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
    public void GreatThenAndIsNotNullSearchWithTheirOwnOperators()
    {
        PropertyName priority = new PropertyName("priority", "urn:schemas:httpmail:");
        foreach (string p in new[] { "0", "1", "2" })
        {
            Put(p + ".txt", p);
            resource.SetProperty(folder + "/" + p + ".txt", "priority", "urn:schemas:httpmail:", p);
        }
        Put("none.txt", "n");

        Func<Condition, string[]> names = condition =>
        {
            Where where = new Where();
            where.Add(condition);
            SearchResult found = new SearchResult(resource.Search(folder, new SqlQuery(new Select(priority), new From(folder), where)));
            return found.Record.Select(r => r.Address.Substring(r.Address.LastIndexOf('/') + 1)).ToArray();
        };

        Assert.Equal(new[] { "2.txt" }, names(new Condition(priority, Operator.GreatThen, 1)));
        Assert.Equal(new[] { "0.txt", "1.txt", "2.txt" }, names(new Condition(priority, Operator.IsNotNull)));
    }

    [Fact]
    public void LikeWithAPercentSignMatchesTheEndOfTheValue()
    {
        Put("a.txt", "a");
        Put("b.txt", "b");
        resource.SetProperty(folder + "/a.txt", "subject", "urn:schemas:httpmail:", "Budget draft");
        resource.SetProperty(folder + "/b.txt", "subject", "urn:schemas:httpmail:", "Q3 Budget");
        Where where = new Where();
        where.Add(new Like(Subject, "%Budget"));

        SearchResult found = new SearchResult(resource.Search(folder, new SqlQuery(new Select(Subject), new From(folder), where)));

        Assert.EndsWith("/b.txt", Assert.Single(found.Record).Address);
    }

    [Fact]
    public void UploadedBinaryItemDownloadsByteForByte()
    {
        byte[] data = new byte[3000];
        new Random(24).NextBytes(data);
        resource.Upload(folder + "/r.bin", new MemoryStream(data));
        MemoryStream content = new MemoryStream();

        resource.Download(folder + "/r.bin", content);

        Assert.Equal(data, content.ToArray());
    }

    [Fact]
    public void DownloadOfAMissingItemReportsTheErrorAndReleasesTheLocalFile()
    {
        string local = Path.GetTempFileName();
        Exception reported = null;
        System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
        resource.DownloadProgress += (sender, e) => { reported = e.Exception; done.Set(); };

        resource.DownloadFile(folder + "/missing.bin", local);

        Assert.True(done.WaitOne(10000));
        Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)Assert.IsType<WebException>(reported).Response).StatusCode);
        // The error is reported before the file is closed, so the exclusive open is retried briefly.
        FileStream exclusive = null;
        for (int i = 0; exclusive == null && i < 50; i++)
        {
            try { exclusive = new FileStream(local, FileMode.Open, FileAccess.ReadWrite, FileShare.None); }
            catch (IOException) { System.Threading.Thread.Sleep(100); }
        }
        Assert.NotNull(exclusive);
        exclusive.Dispose();
        File.Delete(local);
    }

    [Fact]
    public void MailboxFoldersWithEscapedNamesTakeItems()
    {
        Mailbox mailbox = resource.Mailbox;

        foreach (string box in new[] { mailbox.SentItems, mailbox.DeletedItems, mailbox.MailSubmission })
        {
            string item = box.TrimEnd('/') + "/" + Guid.NewGuid().ToString("N") + ".txt";
            resource.Upload(item, new MemoryStream(new byte[] { 1 }));
            Assert.True(fixture.Server.Exists(item), item);
        }
    }

    [Fact]
    public void ListNamesEachItemOnce()
    {
        // A folder name that needs escaping, as Sent Items: the folder's own entry is dropped.
        string sent = folder + "/Sent%20Items";
        Assert.True(resource.CreateFolder(sent));
        Assert.Empty(resource.List(sent));
        Assert.Empty(resource.List(sent, new[] { Subject }));
        Put("Sent%20Items/a.txt", "a");
        Put("Sent%20Items/b.txt", "b");

        Assert.Equal(new[] { folder + "/Sent Items/a.txt", folder + "/Sent Items/b.txt" }, resource.List(sent));
        Assert.Equal(2, resource.List(sent, new[] { Subject }).Length);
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
    public void AnUnlockedItemIsNotLockedAndGetLockReadsTheLockItHolds()
    {
        Put("k.txt", "k");
        string address = folder + "/k.txt";

        Assert.False(resource.IsLocked(address));
        ActiveLock activeLock = resource.Lock(address);

        ActiveLock read = Assert.Single(resource.GetLock(address));
        Assert.Equal(LockScope.Exclusive, read.Scope);
        Assert.Equal(activeLock.Token, read.Token);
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

    [Fact]
    public void RefreshLockOfAnActiveLockKeepsItsTimeout()
    {
        Put("r.txt", "r");
        Resource item = new Resource(new WebdavSession(fixture.Server.MailboxUrl, new NetworkCredential("user", "password")), folder + "/r.txt");

        ActiveLock activeLock = item.Lock(120);

        Assert.Equal("Second-120", item.RefreshLock(activeLock).Timeout);
        Assert.True(item.Unlock(folder + "/r.txt", activeLock));
    }
}
