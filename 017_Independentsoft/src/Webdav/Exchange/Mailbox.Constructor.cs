namespace Independentsoft.Webdav.Exchange
{
	public partial class Mailbox
	{
		/// <summary>
		/// Added for the WebDAV client: names each folder location by the mailbox property that the
		/// server returns for it; GetMailbox fills their values.
		/// </summary>
		public Mailbox()
		{
			calendar = new Property("calendar", "urn:schemas:httpmail:");
			contacts = new Property("contacts", "urn:schemas:httpmail:");
			deletedItems = new Property("deleteditems", "urn:schemas:httpmail:");
			drafts = new Property("drafts", "urn:schemas:httpmail:");
			inbox = new Property("inbox", "urn:schemas:httpmail:");
			journal = new Property("journal", "urn:schemas:httpmail:");
			notes = new Property("notes", "urn:schemas:httpmail:");
			outbox = new Property("outbox", "urn:schemas:httpmail:");
			sentItems = new Property("sentitems", "urn:schemas:httpmail:");
			tasks = new Property("tasks", "urn:schemas:httpmail:");
			mailSubmission = new Property("sendmsg", "urn:schemas:httpmail:");
			root = new Property("msgfolderroot", "urn:schemas:httpmail:");
		}
	}
}
