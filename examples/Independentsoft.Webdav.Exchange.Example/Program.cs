using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Independentsoft.Webdav.Exchange;
using Independentsoft.Webdav.Exchange.Sql;

// Works on one Exchange mailbox over WebDAV: creates items, lists a folder with an SQL search,
// gets and sets properties, reads an item, moves it, locks and unlocks it, and deletes it.
public static class Program
{
    public static int Main(string[] args)
    {
        string mailboxUrl = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["MailboxUrl"];
        WebdavSession session = new WebdavSession(mailboxUrl, new NetworkCredential("user", "password"));
        Resource resource = new Resource(session);

        Mailbox mailbox = resource.Mailbox;
        string inbox = mailbox.Inbox.TrimEnd('/');
        Console.WriteLine("Inbox: " + inbox);

        // Create: one message from properties, one uploaded as content.
        Independentsoft.Webdav.Exchange.ContentClass.Message message = new Independentsoft.Webdav.Exchange.ContentClass.Message();
        message.Address = inbox + "/Quarterly%20report.eml";
        message.Subject = "Quarterly report";
        message.Body = "Figures attached.";
        resource.CreateItem(message, true);
        resource.Upload(inbox + "/notes.txt", new MemoryStream(Encoding.UTF8.GetBytes("Meeting at ten.")));

        // List the folder with an SQL search.
        PropertyName subject = new PropertyName("subject", "urn:schemas:httpmail:");
        PropertyName displayName = new PropertyName("displayname", "DAV:");
        SqlQuery query = new SqlQuery(new Select(new[] { displayName, subject }), new From(inbox));
        SearchResult result = new SearchResult(resource.Search(inbox, query));
        Console.WriteLine("Search found " + result.Count + " item(s):");

        foreach (SearchResultRecord record in result.Record)
        {
            Console.WriteLine("  " + record.Address);
        }

        Where where = new Where();
        where.Add(new Condition(subject, Operator.Equals, "Quarterly report"));
        SearchResult matching = new SearchResult(resource.Search(inbox, new SqlQuery(new Select(subject), new From(inbox), where)));
        Console.WriteLine("Search for the subject found " + matching.Count + " item(s)");

        // Set and get properties.
        resource.SetProperty(message.Address, "subject", "urn:schemas:httpmail:", "Quarterly report (final)");
        Property[] properties = resource.GetProperties(message.Address, new[] { subject });
        Console.WriteLine("Subject now: " + properties[0].Value);

        // Read the uploaded item.
        MemoryStream content = new MemoryStream();
        resource.Download(inbox + "/notes.txt", content);
        Console.WriteLine("notes.txt: " + Encoding.UTF8.GetString(content.ToArray()));

        // Lock, try to delete while locked, unlock.
        ActiveLock activeLock = resource.Lock(message.Address);
        Console.WriteLine("Locked with token " + activeLock.Token[0]);
        Console.WriteLine("Delete while locked: " + Try(() => resource.Delete(message.Address)));
        Console.WriteLine("Unlocked: " + resource.Unlock(message.Address, activeLock));

        // Move (its Destination header is written through the hidden-string table).
        Console.WriteLine("Move to Drafts: " + Try(() => resource.Move(message.Address, mailbox.Drafts.TrimEnd('/') + "/Quarterly%20report.eml")));

        // Delete.
        Console.WriteLine("Deleted: " + resource.Delete(message.Address) + ", " + resource.Delete(inbox + "/notes.txt"));
        Console.WriteLine("Items left in the inbox: " + new SearchResult(resource.Search(inbox, query)).Count);

        return 0;
    }

    private static string Try(Func<bool> action)
    {
        try
        {
            return action().ToString();
        }
        catch (WebException e)
        {
            return "refused (" + e.Message + ")";
        }
    }
}
