using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace IndependentsoftGraph.Example
{
	// Does what a caller of the Graph client does: signs in, then works with mail, calendar events, calendars and
	// calendar groups, categories, contacts, users, groups and drives. Needs the Graph service at GRAPH_SERVICE_URL (App.config: the stand-in on 127.0.0.1:18480).
	public static class Program
	{
		public static int Main()
		{
			try
			{
				Run().GetAwaiter().GetResult();
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return 1;
			}
		}

		private static async Task Run()
		{
			GraphClient client = new GraphClient("example-client", "example-tenant");
			client.Scope.Add("https://graph/.default");
			client.OAuthToken = await client.GetOAuthTokenWithClientSecret("example-secret");
			Console.WriteLine("token: " + client.OAuthToken.Type + ", expires " + client.OAuthToken.ExpiresOn.ToString("u"));

			Message draft = new Message { Subject = "Quarterly report", Body = new ItemBody("Numbers attached.") };
			draft.ToRecipients.Add(new EmailAddress("ann@example.org", "Ann"));
			Message created = await client.CreateMessage(draft, null, new UserId());
			Message read = await client.GetMessage(created.Id, new UserId(), null);
			Console.WriteLine("mail: created and read '" + read.Subject + "' to " + read.ToRecipients[0].Address);
			Message moved = await client.MoveMessage(created.Id, "archive");
			Console.WriteLine("mail: moved to folder " + moved.ParentFolderId);
			IList<Message> messages = await client.GetMessages();
			Console.WriteLine("mail: " + messages.Count + " message(s) listed");
			await client.SendMessage(new Message { Subject = "Lunch?", Body = new ItemBody("At noon.") }, true);
			Console.WriteLine("mail: sent 'Lunch?'");
			await client.DeleteMessage(created.Id);
			Console.WriteLine("mail: deleted " + created.Id);

			DateTime start = DateTime.Today.AddDays(1).AddHours(10);
			Event meeting = await client.CreateEvent(new Event { Subject = "Planning", Start = new DateTimeTimeZone(start), End = new DateTimeTimeZone(start.AddHours(1)) });
			meeting.Subject = "Planning (room 2)";
			Event updated = await client.UpdateEvent(meeting, new List<string> { "subject" });
			IList<Event> events = await client.GetEvents((CalendarId)null, (Query)null);
			Console.WriteLine("events: " + events.Count + " listed, updated to '" + updated.Subject + "'");
			Event fetched = await client.GetEvent(meeting.Id);
			await client.DismissReminder(meeting.Id);
			Console.WriteLine("events: got '" + fetched.Subject + "' by id, reminder dismissed");
			await client.DeleteEvent(meeting.Id);
			Console.WriteLine("events: deleted " + meeting.Id);

			Calendar calendar = await client.CreateCalendar(new Calendar { Name = "Projects" });
			CalendarGroup group = await client.CreateCalendarGroup(new CalendarGroup { Name = "Teams" });
			group.Name = "Teams 2030";
			Console.WriteLine("calendars: created '" + calendar.Name + "', group renamed to '" + (await client.UpdateCalendarGroup(group)).Name + "'");
			OutlookCategory category = await client.CreateOutlookCategory(new OutlookCategory("Follow up", OutlookCategoryColor.Red));
			Console.WriteLine("categories: " + (await client.GetOutlookCategories()).Count + " listed, got '" + (await client.GetOutlookCategory(category.Id)).DisplayName + "'");

			await client.CreateContact(new Contact { GivenName = "Eve", Surname = "Moss" }, new UserId(), null);
			Console.WriteLine("contacts: " + (await client.GetContacts()).Count + " listed");

			Query firstTen = new Query { Top = 10 };
			firstTen.OrderBy.Add(new PropertyOrder("displayName"));
			Console.WriteLine("users: " + (await client.GetUsers(firstTen)).Count + " listed");
			Console.WriteLine("groups: " + (await client.GetGroups()).Count + " listed");
			Console.WriteLine("drives: " + (await client.GetDrives()).Count + " listed");

			try
			{
				await client.DeleteMessage(created.Id);
			}
			catch (GraphException e)
			{
				Console.WriteLine("error answer: " + e.Code + " for " + e.RequestUri);
			}
		}
	}
}
