using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IndependentsoftGraph.Tests
{
	// The jobs of the GraphClient files brought into the build in the second step, one test each, as in JobTests.
	[Collection("graph")]
	public class MoreJobTests
	{
		private readonly GraphServiceFixture fixture;
		private GraphClient Client => fixture.Client;

		public MoreJobTests(GraphServiceFixture fixture)
		{
			this.fixture = fixture;
		}

		private void Seed(params JObject[] items)
		{
			string path = fixture.LastPath("GET");
			foreach (JObject item in items)
			{
				fixture.Service.Add(path, item);
			}
		}

		private Task<Event> NewEvent(string subject)
		{
			var start = new DateTime(2030, 6, 1, 9, 0, 0);
			return Client.CreateEvent(new Event { Subject = subject, Start = new DateTimeTimeZone(start), End = new DateTimeTimeZone(start.AddHours(1)), IsReminderOn = true });
		}

		[Fact]
		public async Task DrivesList()
		{
			await Client.GetDrives();
			Seed(new JObject { ["name"] = "OneDrive", ["driveType"] = "personal" }, new JObject { ["name"] = "Team files", ["driveType"] = "documentLibrary" });

			var drives = await Client.GetDrives();

			Assert.Equal(new[] { "OneDrive", "Team files" }, drives.Select(d => d.Name));
		}

		[Fact]
		public async Task EventGetByIdAndDismissReminder()
		{
			var created = await NewEvent("Standup");

			var read = await Client.GetEvent(created.Id);
			await Client.DismissReminder(created.Id);

			Assert.Equal("Standup", read.Subject);
			Assert.True(read.IsReminderOn);
			Assert.False((await Client.GetEvent(created.Id)).IsReminderOn);
			await Assert.ThrowsAsync<GraphException>(() => Client.GetEvent(" "));
		}

		[Fact]
		public async Task EventOccurrences()
		{
			var created = await NewEvent("Weekly");
			await Client.GetOccurrences(created.Id, new DateTime(2030, 6, 1), new DateTime(2030, 7, 1));
			Seed(new JObject { ["subject"] = "Weekly", ["seriesMasterId"] = created.Id });

			var occurrences = await Client.GetOccurrences(created.Id, new DateTime(2030, 6, 1), new DateTime(2030, 7, 1));

			Assert.Equal("Weekly", occurrences.Single().Subject);
		}

		[Fact]
		public async Task CalendarsAndCalendarGroupsCreateUpdate()
		{
			var calendar = await Client.CreateCalendar(new Calendar { Name = "Team" });
			var group = await Client.CreateCalendarGroup(new CalendarGroup { Name = "Projects" });
			group.Name = "Projects 2030";
			var updated = await Client.UpdateCalendarGroup(group);
			calendar.Name = "Team 2030";
			var renamed = await Client.UpdateCalendar(calendar);

			Assert.Equal("Team 2030", renamed.Name);
			Assert.Equal("Projects 2030", updated.Name);
			Assert.Equal("Projects 2030", (string)fixture.Service.Find(group.Id).Body["name"]);
		}

		[Fact]
		public async Task OutlookCategoriesListAndGet()
		{
			var created = await Client.CreateOutlookCategory(new OutlookCategory("Urgent", OutlookCategoryColor.Red));

			var all = await Client.GetOutlookCategories();
			var one = await Client.GetOutlookCategory(created.Id);

			Assert.Contains(all, c => c.Id == created.Id);
			Assert.Equal("Urgent", one.DisplayName);
		}

		[Fact]
		public async Task RoomAndRoomLists()
		{
			string roomId = fixture.Service.Add("places", new JObject { ["displayName"] = "Room 1" });
			await Client.GetRoomLists();
			Seed(new JObject { ["displayName"] = "Building A" });

			var room = await Client.GetRoom(roomId);
			var lists = await Client.GetRoomLists();

			Assert.Equal("Room 1", room.DisplayName);
			Assert.Equal("Building A", lists.Single().DisplayName);
		}

		[Fact]
		public async Task ChannelMessagesAndReplies()
		{
			string teamId = fixture.Service.Add("teams", new JObject { ["displayName"] = "Dev" });
			var posted = await Client.SendChannelMessage(teamId, "channel-1", "Build is green");
			await Client.SendChannelMessageReply(teamId, "channel-1", posted.Id, "Thanks");

			var messages = await Client.GetChannelMessages(teamId, "channel-1");
			var message = await Client.GetChannelMessage(teamId, "channel-1", posted.Id);
			var replies = await Client.GetRepliesListsItems(teamId, "channel-1", posted.Id);

			Assert.Equal(posted.Id, messages.Single().Id);
			Assert.Equal("Build is green", message.Body.Content);
			Assert.Equal("Thanks", replies.Single().Body.Content);
		}

		[Fact]
		public async Task AllMessagesOfAllChats()
		{
			await Client.SendChatMessage("chat-a", "one");
			await Client.SendChatMessage("chat-b", "two");

			var messages = await Client.GetAllMessagesFromAllChats("ann@example.org");

			Assert.Subset(new HashSet<string>(messages.Select(m => m.Body.Content)), new HashSet<string> { "one", "two" });
		}

		[Fact]
		public async Task MailForwardReplyAndAttachment()
		{
			Message created = await Client.CreateMessage(new Message { Subject = "Plan" }, null, new UserId("dora@example.org"));

			await Client.ForwardMessage(created.Id, new List<EmailAddress> { new EmailAddress("carl@example.org") }, "FYI");
			JObject forward = fixture.Service.Items(fixture.LastPath("POST")).Last().Body;
			Message reply = await Client.CreateReplyToMessage(created.Id, "Agreed");
			Attachment attachment = await Client.CreateAttachment(new FileAttachment { Name = "plan.txt", Content = new byte[] { 7 } }, new MessageId(created.Id));

			Assert.Equal("carl@example.org", (string)forward["toRecipients"][0]["emailAddress"]["address"]);
			Assert.Equal("FYI", (string)forward["comment"]);
			Assert.Equal("Agreed", (string)fixture.Service.Find(reply.Id).Body["comment"]);
			Assert.Equal("plan.txt", attachment.Name);
		}

		// A stream that hands out at most 1000 bytes a Read, as network and pipe streams do.
		private sealed class ChunkedStream : System.IO.MemoryStream
		{
			public ChunkedStream(byte[] bytes) : base(bytes)
			{
			}

			public override int Read(byte[] buffer, int offset, int count)
			{
				return base.Read(buffer, offset, Math.Min(count, 1000));
			}
		}

		[Fact]
		public async Task MailAttachmentFromStreamReadInChunks()
		{
			Message created = await Client.CreateMessage(new Message { Subject = "Scan" }, null, new UserId("dora@example.org"));
			byte[] bytes = Enumerable.Range(0, 5000).Select(i => (byte)(i % 251)).ToArray();

			using (var stream = new ChunkedStream(bytes))
			{
				await Client.CreateAttachment(new FileAttachment(stream, "scan.bin", "application/octet-stream"), new MessageId(created.Id));
			}

			JObject stored = fixture.Service.Items(fixture.LastPath("POST")).Last().Body;
			Assert.Equal(Convert.ToBase64String(bytes), (string)stored["contentBytes"]);
		}

		[Fact]
		public async Task MailFolderChildCreateAndGet()
		{
			var child = await Client.CreateChildlMailFolder(new MailFolder { DisplayName = "Receipts" }, "parent-folder");

			var read = await Client.GetMailFolder(new UserId(), child.Id);

			Assert.Equal("Receipts", read.DisplayName);
			Assert.EndsWith("parent-folder/childFolders", fixture.Service.Find(child.Id).Collection);
		}

		[Fact]
		public async Task SiteListAndDeletedGroups()
		{
			string siteId = fixture.Service.Add("sites", new JObject { ["displayName"] = "Intranet" });
			string listId = fixture.Service.Add("lists", new JObject { ["displayName"] = "Issues" });
			await Client.GetDeletedGroups();
			Seed(new JObject { ["displayName"] = "Old team" });

			var list = await Client.GetList(siteId, listId);
			var deleted = await Client.GetDeletedGroups();

			Assert.Equal("Issues", list.DisplayName);
			Assert.Equal("Old team", deleted.Single().DisplayName);
		}

		[Fact]
		public async Task WorkbookChartsAndNamedItems()
		{
			string bookId = fixture.Service.Add("drive-items", new JObject { ["name"] = "sales.xlsx" });
			string chartId = fixture.Service.Add("charts", new JObject { ["name"] = "Revenue", ["height"] = 200 });

			await Client.GetWorkbookCharts("drive-1", "Sheet1");
			Seed(new JObject { ["name"] = "Costs" });
			await Client.GetWorkbookNamedItems(bookId);
			Seed(new JObject { ["name"] = "TaxRate", ["value"] = "0.2" });

			var chart = await Client.GetWorkbookChart(bookId, "Sheet1", chartId);
			var charts = await Client.GetWorkbookCharts("drive-1", "Sheet1");
			var names = await Client.GetWorkbookNamedItems(bookId);

			Assert.Equal("Revenue", chart.Name);
			Assert.Equal(200, chart.Height);
			Assert.Equal("Costs", charts.Single().Name);
			Assert.Equal("TaxRate", names.Single().Name);
		}

		[Fact]
		public async Task ChatsList()
		{
			await Client.GetChats();
			Seed(new JObject { ["topic"] = "Release" });

			var chats = await Client.GetChats();

			Assert.Equal("Release", chats.Single().Topic);
		}

		[Fact]
		public async Task DriveItemPermissionAndSharedWithMe()
		{
			fixture.Service.Add("drive", new JObject { ["id"] = "budget-2030.xlsx", ["name"] = "budget-2030.xlsx" });
			string permissionId = fixture.Service.Add("permissions", new JObject { ["roles"] = new JArray("read") });
			await Client.GetSharedWithMe();
			Seed(new JObject { ["name"] = "shared.docx" });

			var permission = await Client.GetSharingPermission("budget-2030.xlsx", permissionId);
			var shared = await Client.GetSharedWithMe();

			Assert.Equal(permissionId, permission.Id);
			Assert.Equal("shared.docx", shared.Single().Name);
		}

		[Fact]
		public async Task CalendarsWithOptionsPageGetDelete()
		{
			var owner = new UserId("gus@example.org");
			var first = await Client.CreateCalendar(new Calendar { Name = "A" }, owner);
			await Client.CreateCalendar(new Calendar { Name = "B" }, owner);

			var page = await Client.GetCalendars(owner, new Independentsoft.Graph.Options.CalendarGetOptions { Top = 1 });
			var read = await Client.GetCalendar(owner, first.Id, null);
			await Client.DeleteCalendar(owner, first.Id);

			Assert.Equal("A", page.Value.Single().Name);
			Assert.NotNull(page.NextLink);
			Assert.Equal("A", read.Name);
			Assert.Null(fixture.Service.Find(first.Id));
		}

		[Fact]
		public async Task CalendarGroupNameWithQuotes()
		{
			string name = "Team \"Blue\" C:\\Plans";

			var group = await Client.CreateCalendarGroup(new CalendarGroup { Name = name });

			Assert.Equal(name, group.Name);
			Assert.Equal(name, (string)fixture.Service.Find(group.Id).Body["name"]);
		}

		[Fact]
		public async Task YearlyRecurrenceMonthRoundTrip()
		{
			var start = new DateTime(2030, 3, 15, 9, 0, 0);
			var pattern = new RecurrencePattern { Type = RecurrencePatternType.AbsoluteYearly, Interval = 1, DayOfMonth = 15, Month = Month.March };
			var range = new RecurrenceRange { Type = RecurrenceRangeType.NoEnd, StartDate = start.Date };
			var created = await Client.CreateEvent(new Event { Subject = "Anniversary", Start = new DateTimeTimeZone(start), End = new DateTimeTimeZone(start.AddHours(1)), Recurrence = new Recurrence(pattern, range) });

			var read = await Client.GetEvent(created.Id);

			Assert.Equal(3, (int)fixture.Service.Find(created.Id).Body["recurrence"]["pattern"]["month"]);
			Assert.Equal(Month.March, read.Recurrence.Pattern.Month);
		}

		[Fact]
		public async Task EventLocationUriRoundTrip()
		{
			var start = new DateTime(2030, 7, 1, 9, 0, 0);
			var location = new Location { DisplayName = "Room 7", Uri = "https://rooms.example.org/7" };
			var created = await Client.CreateEvent(new Event { Subject = "Planning", Start = new DateTimeTimeZone(start), End = new DateTimeTimeZone(start.AddHours(1)), Location = location });

			var read = await Client.GetEvent(created.Id);

			Assert.Equal("https://rooms.example.org/7", (string)fixture.Service.Find(created.Id).Body["location"]["locationUri"]);
			Assert.Equal("https://rooms.example.org/7", read.Location.Uri);
		}
	}
}
