using System;
using Independentsoft.Exchange;

// Example of the Exchange web-services client: creates a message in Drafts, reads it back, lists the
// folder, sends the message (copy saved in Sent Items), updates the draft's subject, attaches a file,
// moves the draft to Inbox (seen by an item sync of Drafts) and deletes it; sets and reads back a mailbox's
// out-of-office settings, follows a pull subscription's events, saves an item as .msg, creates a folder, accepts a meeting, files a contact and a task and asks for free/busy times. Run it against the stand-in server (stubs/ExchangeServer) or any EWS URL given as the
// first argument.
internal static class Program
{
    private static int Main(string[] args)
    {
        string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8765/EWS/Exchange.asmx";
        Service service = new Service(url);

        try
        {
            Message message = new Message();
            message.Subject = "Status report";
            message.Body = new Body("All systems running.");
            message.ToRecipients.Add(new Mailbox("bob@example.com"));

            ItemId id = service.CreateItem(message, StandardFolder.Drafts);
            Console.WriteLine("Created item " + id.Id);

            Item item = service.GetItem(id);
            Console.WriteLine("Read back: " + item.GetType().Name + " \"" + item.Subject + "\"");

            FindItemResponse found = service.FindItem(StandardFolder.Drafts);
            Console.WriteLine("Drafts holds " + found.Items.Count + " item(s)");

            service.Send(message);
            Console.WriteLine("Sent; Sent Items holds " + service.FindItem(StandardFolder.SentItems).Items.Count + " item(s)");

            id = service.UpdateItem(id, new Property(ItemPropertyPath.Subject, "Status report (final)"));
            Console.WriteLine("Updated: \"" + service.GetItem(id).Subject + "\"");

            AttachmentId attachmentId = service.CreateAttachment(new FileAttachment(new byte[] { 1, 2, 3 }, "figures.bin"), id);
            Console.WriteLine("Attached " + ((FileAttachment)service.GetAttachment(attachmentId.Id)).Name);

            SyncItemsResponse sync = service.SyncItems(StandardFolder.Drafts, new System.Collections.Generic.List<PropertyPath> { ItemPropertyPath.Subject });
            service.MoveItem(id, StandardFolder.Inbox);
            Console.WriteLine("Moved to Inbox; a sync of Drafts reports " + service.SyncItems(StandardFolder.Drafts, new System.Collections.Generic.List<PropertyPath>(), sync.State).DeletedItems.Count + " item(s) gone");

            service.DeleteItem(id);
            Console.WriteLine("Deleted the draft; Drafts holds " + service.FindItem(StandardFolder.Drafts).Items.Count + " item(s)");

            // Save an item as .msg and list the items of its conversation.
            ItemId saved = service.CreateItem(message, StandardFolder.Drafts);
            string msgPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "status-report.msg");
            service.GetMessageFile(saved).Save(msgPath, true);
            Console.WriteLine("Saved as " + msgPath + " (" + new System.IO.FileInfo(msgPath).Length + " bytes)");
            ItemId conversationId = service.GetItem(saved).ConversationId;
            Console.WriteLine("Its conversation holds " + service.GetConversationItems(new ConversationRequest(conversationId))[0].Nodes.Count + " item(s)");

            OutOfOffice away = new OutOfOffice(OutOfOfficeState.Enabled);
            away.InternalReply = new ReplyBody("Back on Monday.");
            service.SetOutOfOffice(away, "bob@example.com");
            OutOfOffice oof = service.GetOutOfOffice("bob@example.com").OutOfOffice;
            Console.WriteLine("Out of office for bob@example.com: " + oof.State + ", \"" + oof.InternalReply.Message + "\"");

            SubscribeResponse subscription = service.Subscribe(new PullSubscription(true, EventType.Created));
            ItemId[] watched = { service.CreateItem(message, StandardFolder.Drafts), service.CreateItem(message, StandardFolder.Drafts), service.CreateItem(message, StandardFolder.Drafts) };
            Notification created = service.GetEvents(subscription).Notification;
            service.UpdateItem(watched[0], new Property(ItemPropertyPath.Subject, "Changed"));
            service.MoveItem(watched[1], StandardFolder.Inbox);
            service.DeleteItem(watched[2]);
            Notification changed = service.GetEvents(subscription.SubscriptionId, created.Events[2].Watermark).Notification;
            service.Unsubscribe(subscription.SubscriptionId);
            Console.WriteLine("Subscription events: " + string.Join(", ", System.Linq.Enumerable.Select(created.Events, e => e.GetType().Name)) +
                "; then " + string.Join(", ", System.Linq.Enumerable.Select(changed.Events, e => e.GetType().Name)));
            FolderId projects = service.CreateFolderPath(new System.Collections.Generic.List<Folder> { new Folder("Projects") }, StandardFolder.Inbox)[0].Folders[0].FolderId;
            service.CreateItem(message, projects);
            Console.WriteLine("Created folder Projects; it holds " + service.FindItem(projects).Items.Count + " item(s)");

            Appointment meeting = new Appointment();
            meeting.Subject = "Planning";
            meeting.StartTime = DateTime.UtcNow.Date.AddDays(1).AddHours(9);
            meeting.EndTime = meeting.StartTime.AddHours(1);
            ItemId meetingId = service.CreateItem(meeting);
            service.AcceptMeetingRequest(new AcceptItem(meetingId));
            Contact contact = new Contact();
            contact.GivenName = "Ann";
            Task task = new Task();
            task.Subject = "Write the minutes";
            service.CreateItem(contact);
            service.CreateItem(task);
            Console.WriteLine("Accepted the meeting; Contacts holds " + service.FindItem(StandardFolder.Contacts).Items.Count + ", Tasks " + service.FindItem(StandardFolder.Tasks).Items.Count + " item(s)");
            TimeDuration window = new TimeDuration(meeting.StartTime.Date, meeting.StartTime.Date.AddDays(1));
            FreeBusyView view = service.GetAvailability(new MailboxData("bob@example.com"), new SerializableTimeZone(), new FreeBusyViewOptions(window)).FreeBusyResponses[0].FreeBusyView;
            Console.WriteLine("Busy tomorrow: " + view.CalendarEvents.Count + " time(s), first from " + view.CalendarEvents[0].StartTime.ToUniversalTime().ToString("HH:mm") + " UTC");
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("Failed: " + e.Message);
            return 1;
        }
    }
}
