using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IndependentsoftGraph.Tests
{
	// One test a job, through GraphClient against the stand-in service. Read-only jobs find their collection by the
	// address the client asked for first, then the service holds items there.
	[Collection("graph")]
	public class JobTests
	{
		private readonly GraphServiceFixture fixture;
		private GraphClient Client => fixture.Client;

		public JobTests(GraphServiceFixture fixture)
		{
			this.fixture = fixture;
		}

		private string Seed(string method, params JObject[] items)
		{
			string path = fixture.LastPath(method);
			foreach (JObject item in items)
			{
				fixture.Service.Add(path, item);
			}
			return path;
		}

		[Fact]
		public async Task SignInIssuesToken()
		{
			OAuthToken token = await Client.GetOAuthTokenWithUsernamePassword("user@example.org", "pw");

			Assert.Equal("Bearer", token.Type);
			Assert.False(string.IsNullOrEmpty(token.AccessToken));
			Assert.True(token.ExpiresOn > DateTime.Now);
		}

		[Fact]
		public async Task UsersListAndGet()
		{
			Assert.Empty(await Client.GetUsers());
			Seed("GET", new JObject { ["displayName"] = "Ann" }, new JObject { ["displayName"] = "Bob" });

			var users = await Client.GetUsers();
			var bob = await Client.GetUser(users.Single(u => u.DisplayName == "Bob").Id);

			Assert.Equal(2, users.Count);
			Assert.Equal("Bob", bob.DisplayName);
		}

		[Fact]
		public async Task MailCreateListGetMoveSendDelete()
		{
			var message = new Message { Subject = "Hello", Body = new ItemBody("Hi there") };
			message.ToRecipients.Add(new EmailAddress("bob@example.org"));

			Message created = await Client.CreateMessage(message, null, new Independentsoft.Graph.Users.UserId());
			Message read = await Client.GetMessage(created.Id, new Independentsoft.Graph.Users.UserId(), null);
			Message moved = await Client.MoveMessage(created.Id, "archive-folder");
			await Client.SendMessage(created.Id);
			await Client.DeleteMessage(created.Id);

			Assert.Equal("Hello", read.Subject);
			Assert.Equal("Hi there", read.Body.Content);
			Assert.Equal("bob@example.org", read.ToRecipients.Single().Address);
			Assert.Equal("archive-folder", moved.ParentFolderId);
			Assert.Null(fixture.Service.Find(created.Id));
		}

		[Fact]
		public async Task MailUpdateOfSubjectKeepsReplyTo()
		{
			var message = new Message { Subject = "Draft" };
			message.ReplyTo.Add(new EmailAddress("desk@example.org"));
			Message created = await Client.CreateMessage(message, null, new Independentsoft.Graph.Users.UserId());

			await Client.UpdateMessage(new Message { Id = created.Id, Subject = "Final" });

			JObject stored = fixture.Service.Find(created.Id).Body;
			Assert.Equal("Final", (string)stored["subject"]);
			Assert.Equal("desk@example.org", (string)stored["replyTo"][0]["emailAddress"]["address"]);
		}

		[Fact]
		public async Task MailList()
		{
			await Client.GetMessages();
			Seed("GET", new JObject { ["subject"] = "a" }, new JObject { ["subject"] = "b" });

			var messages = await Client.GetMessages();

			Assert.Equal(new[] { "a", "b" }, messages.Select(m => m.Subject));
		}

		[Fact]
		public async Task SendMail()
		{
			var message = new Message { Subject = "Report" };
			message.ToRecipients.Add(new EmailAddress("ann@example.org"));

			await Client.SendMessage(message, true);

			JObject sent = fixture.Service.Find(fixture.Service.Items(fixture.LastPath("POST")).Last().Id).Body;
			Assert.Equal("Report", (string)sent["message"]["subject"]);
			Assert.True((bool)sent["saveToSentItems"]);
		}

		[Fact]
		public async Task EventsCreateListUpdateDelete()
		{
			var start = new DateTime(2030, 5, 1, 9, 0, 0);
			var created = await Client.CreateEvent(new Event { Subject = "Review", Start = new DateTimeTimeZone(start), End = new DateTimeTimeZone(start.AddHours(1)) });
			var listed = await Client.GetEvents((CalendarId)null, (Query)null);

			created.Subject = "Review moved";
			var updated = await Client.UpdateEvent(created, new List<string> { "subject" });
			await Client.DeleteEvent(created.Id);

			Assert.Contains(listed, e => e.Id == created.Id && e.Start.Time == start);
			Assert.Equal("Review moved", updated.Subject);
			Assert.Null(fixture.Service.Find(created.Id));
		}

		[Fact]
		public async Task ContactsCreateListDelete()
		{
			// Contact names its JSON members through hidden strings (placeholders here); the count is checked.
			int before = (await Client.GetContacts()).Count;
			await Client.CreateContact(new Contact { GivenName = "Eve" }, new Independentsoft.Graph.Users.UserId(), null);

			var contacts = await Client.GetContacts();
			string id = fixture.Service.Items(fixture.LastPath("GET")).Last().Id;
			await Client.DeleteContact(id);

			Assert.Equal(before + 1, contacts.Count);
			Assert.Equal(before, (await Client.GetContacts()).Count);
		}

		[Fact]
		public async Task GroupsGet()
		{
			await Client.GetGroups();
			Seed("GET", new JObject { ["displayName"] = "Sales", ["mailNickname"] = "sales" });

			var groups = await Client.GetGroups();
			var group = await Client.GetGroup(groups.Single(g => g.DisplayName == "Sales").Id);

			Assert.Equal("Sales", group.DisplayName);
		}

		[Fact]
		public async Task TeamsChannelsAndMessages()
		{
			string teamId = fixture.Service.Add("teams", new JObject { ["displayName"] = "Ops" });
			await Client.GetTeamChannels(teamId);
			Seed("GET", new JObject { ["displayName"] = "General" }, new JObject { ["displayName"] = "Alerts" });

			await Client.GetTeams();
			Seed("GET", new JObject { ["displayName"] = "Ops joined" });

			var team = await Client.GetTeam(teamId);
			var joined = await Client.GetTeams();
			var channels = await Client.GetTeamChannels(teamId);
			var posted = await Client.SendChannelMessage(teamId, channels[0].Id, "Deploy at 5");

			Assert.Equal("Ops", team.DisplayName);
			Assert.Equal("Ops joined", joined.Single().DisplayName);
			Assert.Equal(new[] { "General", "Alerts" }, channels.Select(c => c.DisplayName));
			Assert.Equal("Deploy at 5", posted.Body.Content);
		}

		[Fact]
		public async Task TeamMembersList()
		{
			string teamId = fixture.Service.Add("teams", new JObject { ["displayName"] = "Support" });
			await Client.GetTeamMembers(teamId);
			Seed("GET", new JObject { ["displayName"] = "Ann" }, new JObject { ["displayName"] = "Bob" });

			var members = await Client.GetTeamMembers(teamId);

			Assert.Equal(new[] { "Ann", "Bob" }, members.Select(m => m.DisplayName));
		}

		[Fact]
		public async Task SitesAndLists()
		{
			string siteId = fixture.Service.Add("sites", new JObject { ["displayName"] = "Intranet" });
			await Client.GetLists(siteId);
			Seed("GET", new JObject { ["displayName"] = "Tasks" });
			await Client.GetListItems(siteId, "Tasks");
			Seed("GET", new JObject { ["webUrl"] = "item-1" }, new JObject { ["webUrl"] = "item-2" });

			var site = await Client.GetSite(siteId);
			var lists = await Client.GetLists(siteId);
			var listItems = await Client.GetListItems(siteId, "Tasks");

			Assert.Equal("Intranet", site.DisplayName);
			Assert.Equal("Tasks", lists.Single().DisplayName);
			Assert.Equal(2, listItems.Count);
		}

		[Fact]
		public async Task WorkbookWorksheetsAndRange()
		{
			string bookId = fixture.Service.Add("drive-items", new JObject { ["name"] = "book.xlsx" });
			var sheet = await Client.CreateWorksheet(bookId, (ResourceId)null);
			string rangeId = fixture.Service.Add("ranges", new JObject
			{
				["address"] = "Sheet1!A1:B1",
				["rowCount"] = 1,
				["columnCount"] = 2,
				["formulas"] = JArray.Parse("[[1,2]]"),
				["formulasLocal"] = JArray.Parse("[[1,2]]"),
				["formulasR1C1"] = JArray.Parse("[[1,2]]"),
				["numberFormat"] = JArray.Parse("[[\"General\",\"General\"]]"),
				["text"] = JArray.Parse("[[\"1\",\"Rent\"]]"),
				["valueTypes"] = JArray.Parse("[[\"Double\",\"String\"]]"),
				["values"] = JArray.Parse("[[1,\"Rent\"]]"),
			});

			var sheets = await Client.GetWorksheets(bookId);
			var range = await Client.GetRange(bookId, rangeId);

			Assert.Equal(sheet.Id, sheets.Single().Id);
			Assert.Equal(2, range.Rows.Single().Cells.Count);
			Assert.Equal("Sheet1!B1", range.Rows.Single().Cells[1].Address);
			var rent = range.Rows.Single().Cells[1];
			Assert.Equal(new object[] { "Rent", "Rent", Independentsoft.Graph.Workbooks.CellValueType.String }, new object[] { rent.Value, rent.Text, rent.ValueType });
		}

		[Fact]
		public async Task DriveOfUser()
		{
			var user = new Independentsoft.Graph.Users.UserId("ann@example.org");
			await Client.GetDrive(user);
			fixture.Service.Set(fixture.LastPath("GET"), new JObject { ["id"] = "drive-1", ["name"] = "OneDrive", ["driveType"] = "personal" });

			var drive = await Client.GetDrive(user);

			Assert.Equal("drive-1", drive.Id);
			Assert.Equal("OneDrive", drive.Name);
		}

		[Fact]
		public async Task DriveItemGetDownloadDelete()
		{
			// The drive item addresses hold the item's path; the service finds the item by it.
			fixture.Service.Add("drive", new JObject { ["id"] = "report-2030.txt", ["name"] = "report-2030.txt", ["size"] = 3, ["@content"] = Convert.ToBase64String(new byte[] { 1, 2, 3 }) });

			var item = await Client.GetDriveItem("report-2030.txt");
			byte[] bytes = await Client.GetDriveItemAsByteArray("report-2030.txt");
			await Client.DeleteDriveItem(item.Id);

			Assert.Equal("report-2030.txt", item.Name);
			Assert.Equal(new byte[] { 1, 2, 3 }, bytes);
			Assert.Null(fixture.Service.Find("report-2030.txt"));
		}

		[Fact]
		public async Task DriveItemAsStream()
		{
			fixture.Service.Add("drive", new JObject { ["id"] = "notes-2030.txt", ["name"] = "notes-2030.txt", ["@content"] = Convert.ToBase64String(new byte[] { 4, 5, 6 }) });

			MemoryStream copy = new MemoryStream();
			using (Stream stream = await Client.GetDriveItemAsStream("notes-2030.txt"))
			{
				stream.CopyTo(copy);
			}

			Assert.Equal(new byte[] { 4, 5, 6 }, copy.ToArray());
		}

		[Fact]
		public async Task DriveItemConvertedAsStream()
		{
			fixture.Service.Add("drive", new JObject { ["id"] = "letter-2030.docx", ["name"] = "letter-2030.docx", ["@content"] = Convert.ToBase64String(new byte[] { 37, 80, 68, 70 }) });

			MemoryStream copy = new MemoryStream();
			using (Stream stream = await Client.ConvertDriveItemAsStream("letter-2030.docx", "pdf"))
			{
				stream.CopyTo(copy);
			}

			Assert.Equal(new byte[] { 37, 80, 68, 70 }, copy.ToArray());
		}
	}
}
