using System;
using System.Collections.Generic;
using System.Linq;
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
        Assert.InRange(item.CreatedTime.ToUniversalTime(), DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(1));
    }

    // A message read back with its display name, renamed and created again, sends only the new display name.
    [Fact]
    public void ReadMessageIsCreatedAgainWithItsChangedDisplayNameOnly()
    {
        Service service = server.NewService();
        Message message = NewMessage("Named");
        message.DisplayName = "First name";
        ItemId id = service.CreateItem(message, StandardFolder.Drafts);
        Message read = (Message)service.GetItem(id, new List<PropertyPath> { ItemPropertyPath.Subject, MapiPropertyTag.PR_DISPLAY_NAME });
        read.DisplayName = "Second name";

        service.CreateItem(read, StandardFolder.Drafts);
        string sent = server.LastRequest();

        Assert.Contains("Second name", sent);
        Assert.DoesNotContain("First name", sent);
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
    public void FindItemKeepsTheCalendarViewsWindowTheRestrictionAndThePage()
    {
        Service service = server.NewService();
        DateTime day = new DateTime(2031, 5, 1, 0, 0, 0, DateTimeKind.Utc);

        foreach (double hour in new[] { 23.5, 10, 50 })
        {
            Appointment appointment = new Appointment();
            appointment.Subject = "At " + hour;
            appointment.StartTime = day.AddHours(hour);
            appointment.EndTime = appointment.StartTime.AddHours(1);
            service.CreateItem(appointment);
        }

        Restriction late = new And(new IsGreaterThanOrEqualTo(AppointmentPropertyPath.StartTime, day.AddHours(12)), new IsLessThan(AppointmentPropertyPath.StartTime, day.AddDays(3)));
        FindItemResponse inView = service.FindItem(StandardFolder.Calendar, AppointmentPropertyPath.AllPropertyPaths, new CalendarView(day, day.AddDays(1)));
        FindItemResponse page = service.FindItem(StandardFolder.Calendar, AppointmentPropertyPath.AllPropertyPaths, late, new IndexedPageView(1, IndexBasePoint.Beginning, 1));

        Assert.Equal(new[] { "At 10", "At 23.5" }, inView.Items.Select(i => i.Subject));
        Assert.Equal("At 10", Assert.Single(service.FindItem(StandardFolder.Calendar, AppointmentPropertyPath.AllPropertyPaths, new CalendarView(day, day.AddDays(1), 1)).Items).Subject);
        Assert.Equal(new[] { "At 23.5", "At 50" }, service.FindItem(StandardFolder.Calendar, late).Items.Select(i => i.Subject));
        Assert.Equal("At 50", Assert.Single(page.Items).Subject);
        Assert.Equal(new[] { 2, 2 }, new[] { page.IndexedPagingOffset, page.TotalItemsInView });
    }

    [Fact]
    public void FindFolderListsTheMailboxFolders()
    {
        FindFolderResponse response = server.NewService().FindFolder(new StandardFolderId(StandardFolder.MailboxRoot));

        Assert.Contains(response.Folders, f => f.DisplayName == "Inbox");
    }

    [Fact]
    public void CreatedFolderPathIsFoundAndHoldsItsItems()
    {
        Service service = server.NewService();

        IList<FolderInfoResponse> created = service.CreateFolderPath(new List<Folder> { new Folder("Projects"), new Folder("Archive") }, StandardFolder.Inbox);
        service.CreateItem(NewMessage("Filed"), created[0].Folders[1].FolderId);

        Assert.Equal(2, created[0].Folders.Count);
        Assert.Contains(service.FindFolder(new StandardFolderId(StandardFolder.MailboxRoot), FolderQueryTraversal.Deep).Folders, f => f.DisplayName == "Archive");
        Assert.DoesNotContain(service.FindFolder(new StandardFolderId(StandardFolder.MailboxRoot)).Folders, f => f.DisplayName == "Archive");
        Assert.Equal("Archive", Assert.Single(service.FindFolder(created[0].Folders[0].FolderId).Folders).DisplayName);
        Assert.Equal("Filed", Assert.Single(service.FindItem(created[0].Folders[1].FolderId).Items).Subject);
    }

    [Fact]
    public void NotRestrictionFindsTheItemsItsInnerRestrictionDoesNotMatch()
    {
        Service service = server.NewService();
        FolderId folder = service.CreateFolderPath(new List<Folder> { new Folder("Negated") }, StandardFolder.Inbox)[0].Folders[0].FolderId;
        service.CreateItem(NewMessage("Keep"), folder);
        service.CreateItem(NewMessage("Drop"), folder);

        Assert.Equal("Keep", Assert.Single(service.FindItem(folder, new Not(new IsEqualTo(ItemPropertyPath.Subject, "Drop"))).Items).Subject);
        Assert.Equal("Keep", Assert.Single(service.FindItem(folder, new Not(ItemPropertyPath.Subject, "Drop")).Items).Subject);
    }

    // Or of a field and a value is the one comparison, its constant given once.
    [Fact]
    public void OrOfAFieldAndAValueFindsTheItemsThatMatch()
    {
        Service service = server.NewService();
        FolderId folder = service.CreateFolderPath(new List<Folder> { new Folder("Either") }, StandardFolder.Inbox)[0].Folders[0].FolderId;
        service.CreateItem(NewMessage("Keep"), folder);
        service.CreateItem(NewMessage("Drop"), folder);

        Assert.Equal("Keep", Assert.Single(service.FindItem(folder, new Or(ItemPropertyPath.Subject, "Keep")).Items).Subject);
    }

    [Fact]
    public void UnknownFolderIdGetsTheFolderNotFoundError()
    {
        Service service = server.NewService();
        FolderId missing = new FolderId("missing");

        Assert.Equal("ErrorFolderNotFound", Assert.Throws<ServiceRequestException>(() => service.FindItem(missing)).ResponseCode);
        Assert.Equal("ErrorFolderNotFound", Assert.Throws<ServiceRequestException>(() => service.FindFolder(missing)).ResponseCode);
        Assert.Equal("ErrorFolderNotFound", Assert.Throws<ServiceRequestException>(() => service.CreateItem(NewMessage("Lost"), missing)).ResponseCode);
        Assert.Equal("ErrorFolderNotFound", Assert.Throws<ServiceRequestException>(() => service.CreateFolderPath(new List<Folder> { new Folder("Lost") }, missing)).ResponseCode);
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

    [Fact]
    public void UpdatedSubjectIsReadBack()
    {
        Service service = server.NewService();
        ItemId id = service.CreateItem(NewMessage("Before"), StandardFolder.Drafts);

        ItemId updated = service.UpdateItem(id, new Property(ItemPropertyPath.Subject, "After"));
        Assert.Contains("ConflictResolution=\"AutoResolve\" MessageDisposition=\"SaveOnly\" SendMeetingInvitationsOrCancellations=\"SendToNone\"", server.LastRequest());

        Assert.NotEqual(id.ChangeKey, updated.ChangeKey);
        Assert.Equal("After", service.GetItem(updated).Subject);
    }

    [Fact]
    public void MovedItemLeavesItsFolder()
    {
        Service service = server.NewService();
        ItemId id = service.CreateItem(NewMessage("To move"), StandardFolder.Outbox);

        service.MoveItem(id, StandardFolder.Inbox);

        Assert.Empty(service.FindItem(StandardFolder.Outbox).Items);
        Assert.Equal("inbox", service.GetItem(id).ParentId.Id);
    }

    [Fact]
    public void CreatedAttachmentIsListedAndReadBack()
    {
        Service service = server.NewService();
        ItemId id = service.CreateItem(NewMessage("With attachment"), StandardFolder.Drafts);

        AttachmentId attachmentId = service.CreateAttachment(new FileAttachment(new byte[] { 1, 2, 3 }, "data.bin"), id);
        Item item = service.GetItem(id);
        FileAttachment attachment = (FileAttachment)service.GetAttachment(item.Attachments[0].Id);

        Assert.Equal(attachmentId.Id, item.Attachments[0].Id);
        Assert.True(item.HasAttachments);
        Assert.Equal("data.bin", attachment.Name);
        Assert.Equal(new byte[] { 1, 2, 3 }, attachment.Content);
    }

    [Fact]
    public void AppointmentContactAndTaskAreFoundInTheirFolders()
    {
        Service service = server.NewService();
        Appointment appointment = new Appointment();
        appointment.Subject = "Review";
        appointment.StartTime = new DateTime(2026, 3, 2, 10, 0, 0, DateTimeKind.Utc);
        appointment.EndTime = appointment.StartTime.AddHours(1);
        Contact contact = new Contact();
        contact.GivenName = "Ann";
        contact.Surname = "Lee";
        Task task = new Task();
        task.Subject = "Write";
        task.DueDate = new DateTime(2026, 3, 5, 0, 0, 0, DateTimeKind.Utc);
        task.Status = TaskStatus.InProgress;

        service.CreateItem(appointment);
        service.CreateItem(contact);
        service.CreateItem(task);
        Appointment foundAppointment = (Appointment)service.FindItem(StandardFolder.Calendar).Items[0];
        Contact foundContact = (Contact)service.FindItem(StandardFolder.Contacts).Items[0];
        Task foundTask = (Task)service.FindItem(StandardFolder.Tasks).Items[0];

        Assert.Equal(appointment.StartTime, foundAppointment.StartTime.ToUniversalTime());
        Assert.Equal("Lee", foundContact.Surname);
        Assert.Equal(task.DueDate, foundTask.DueDate.ToUniversalTime());
        Assert.Equal(TaskStatus.InProgress, foundTask.Status);
    }

    [Fact]
    public void AcceptedMeetingIsAnsweredAndDeclinedOneLeavesTheCalendar()
    {
        Service service = server.NewService();
        Appointment meeting = new Appointment();
        meeting.Subject = "Planning";
        meeting.StartTime = new DateTime(2026, 4, 1, 9, 0, 0, DateTimeKind.Utc);
        meeting.EndTime = meeting.StartTime.AddHours(1);
        ItemId id = service.CreateItem(meeting, StandardFolder.Calendar);

        service.AcceptMeetingRequest(new AcceptItem(id));
        Assert.Contains(service.FindItem(StandardFolder.SentItems).Items, i => i is AcceptItem);

        service.DeclineMeetingRequest(new DeclineItem(id));
        Assert.DoesNotContain(service.FindItem(StandardFolder.Calendar).Items, i => i.ItemId.Id == id.Id);
    }

    // The event type is a hidden string (placeholder); the stand-in reports every kind of event.
    [Fact]
    public void PullSubscriptionReportsTheItemCreatedSinceUntilUnsubscribed()
    {
        Service service = server.NewService();
        SubscribeResponse subscription = service.Subscribe(new PullSubscription(new StandardFolderId(StandardFolder.Inbox), new EventType[] { EventType.NewMail }, 10));
        ItemId id = service.CreateItem(NewMessage("Watched"), StandardFolder.Inbox);

        IList<Event> events = service.GetEvents(subscription).Notification.Events;
        service.Unsubscribe(subscription.SubscriptionId);

        Assert.Equal(id.Id, ((ItemId)Assert.IsType<CreatedEvent>(events[0]).Id).Id);
        Assert.Equal(id.Id, ((ItemId)Assert.IsType<NewMailEvent>(events[1]).Id).Id);
        Assert.Throws<ServiceRequestException>(() => service.GetEvents(subscription));
    }

    // The reply's response class and the notification's subscription id and watermark are read.
    [Fact]
    public void GetEventsReadsTheNotificationsSubscriptionAndWatermark()
    {
        Service service = server.NewService();
        SubscribeResponse subscription = service.Subscribe(new PullSubscription(new StandardFolderId(StandardFolder.Inbox), new EventType[] { EventType.NewMail }, 10));

        GetEventsResponse response = service.GetEvents(subscription);
        service.Unsubscribe(subscription.SubscriptionId);

        Assert.Equal(ResponseClass.Success, response.ResponseClass);
        Assert.Equal(subscription.SubscriptionId, response.Notification.SubscriptionId);
        Assert.Equal(subscription.Watermark, response.Notification.PreviousWatermark);
    }

    // A new-mail event names the mail's item id (an empty element) and then its folder.
    [Fact]
    public void NewMailEventNamesTheFolderOfTheMail()
    {
        Service service = server.NewService();
        SubscribeResponse subscription = service.Subscribe(new PullSubscription(new StandardFolderId(StandardFolder.Inbox), new EventType[] { EventType.NewMail }, 10));
        service.CreateItem(NewMessage("New mail"), StandardFolder.Inbox);

        NewMailEvent newMail = service.GetEvents(subscription).Notification.Events.OfType<NewMailEvent>().Single();
        service.Unsubscribe(subscription.SubscriptionId);

        Assert.Equal("inbox", newMail.ParentFolderId.Id);
    }

    [Fact]
    public void ItemSyncReportsCreatedThenUpdatedAndDeletedItems()
    {
        Service service = server.NewService();
        ItemId kept = service.CreateItem(NewMessage("Kept"), StandardFolder.JunkEmail);
        ItemId removed = service.CreateItem(NewMessage("Removed"), StandardFolder.JunkEmail);
        List<PropertyPath> paths = new List<PropertyPath> { ItemPropertyPath.Subject };

        SyncItemsResponse first = service.SyncItems(StandardFolder.JunkEmail, paths);
        service.UpdateItem(kept, new Property(ItemPropertyPath.Subject, "Kept, changed"));
        service.DeleteItem(removed);
        SyncItemsResponse second = service.SyncItems(StandardFolder.JunkEmail, paths, first.State);

        Assert.Equal(2, first.CreatedItems.Count);
        Assert.Empty(second.CreatedItems);
        Assert.Equal("Kept, changed", second.UpdatedItems[0].Subject);
        Assert.Equal(removed.Id, second.DeletedItems[0].Id);
    }

    [Fact]
    public void FolderSyncListsTheFoldersOnceAndNothingAfterItsState()
    {
        Service service = server.NewService();
        service.CreateFolderPath(new List<Folder> { new Folder("Synced") }, StandardFolder.Inbox);

        SyncFoldersResponse first = service.SyncFolders();
        SyncFoldersResponse second = service.SyncFolders(new List<PropertyPath>(), first.State);

        Assert.Contains(first.CreatedFolders, f => f.DisplayName == "Calendar");
        Assert.Contains(first.CreatedFolders, f => f.DisplayName == "Synced");
        Assert.Empty(second.CreatedFolders);
    }

    // The attendee type comes from a hidden string (placeholder), which the stand-in does not check.
    [Fact]
    public void AvailabilityShowsTheAppointmentsInTheTimeWindow()
    {
        Service service = server.NewService();
        Appointment appointment = new Appointment();
        appointment.StartTime = new DateTime(2027, 3, 2, 10, 0, 0, DateTimeKind.Utc);
        appointment.EndTime = appointment.StartTime.AddHours(1);
        service.CreateItem(appointment);
        TimeDuration window = new TimeDuration(new DateTime(2027, 3, 2, 0, 0, 0, DateTimeKind.Utc), new DateTime(2027, 3, 3, 0, 0, 0, DateTimeKind.Utc));

        AvailabilityResponse response = service.GetAvailability(new MailboxData("ann@example.com"), new SerializableTimeZone(), new FreeBusyViewOptions(window));

        CalendarEvent busy = Assert.Single(response.FreeBusyResponses[0].FreeBusyView.CalendarEvents);
        Assert.Equal(appointment.StartTime, busy.StartTime.ToUniversalTime());
        Assert.Equal(appointment.EndTime, busy.EndTime.ToUniversalTime());
        Assert.Contains("<t:MailboxData><t:Email><t:EmailAddress>ann@example.com</t:EmailAddress></t:Email>", server.LastRequest());
    }
}
