using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CalendarSync.Base;
using CalendarSync.Help;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Xunit;
using Ews = Independentsoft.Exchange;

namespace CalendarSync.Tests
{
    public class SyncTests : IClassFixture<Fixture>
    {
        private readonly Fixture fixture;
        private static readonly DateTime Tomorrow = DateTime.Today.AddDays(1);

        public SyncTests(Fixture fixture)
        {
            this.fixture = fixture;
        }

        private static void Add(string db, params object[] rows)
        {
            using (var dc = new WorkBookDataContext(db))
            {
                foreach (var row in rows)
                    dc.GetTable(row.GetType()).InsertOnSubmit(row);
                dc.SubmitChanges();
            }
        }

        private static Ress GoogleRess(int id, string token)
        {
            return new Ress { RessID = id, RessNavn = "R" + id, RessAktiv = true, CalendarImportType = (int)ProviderType.GmailProvider, GoogleCalendarRefreshToken = token };
        }

        private static List<Event> Events(CalendarService service, string calendar)
        {
            var entry = service.CalendarList.List().Execute().Items.FirstOrDefault(x => x.Summary == calendar);
            return entry == null ? null : service.Events.List(entry.Id).Execute().Items.ToList();
        }

        [Fact]
        public void GoogleResource_TasksGoToTheCalendarAndCalendarChangesComeBack()
        {
            string db = fixture.NewDatabase();
            CalendarService anna;
            Add(db, GoogleRess(1, fixture.SignIn("anna@example.com", out anna)),
                new CalendarImport { ResourceId = 1, TaskId = 101, IsWorkBook = true, DoCreate = true, Subject = "Kick-off", StartDate = Tomorrow.AddHours(13), EndDate = Tomorrow.AddHours(14) },
                new CalendarImport { ResourceId = 1, TaskId = 102, IsWorkBook = true, DoCreate = true, IsAbsence = true, Subject = "Holiday", StartDate = Tomorrow.AddHours(8), EndDate = Tomorrow.AddHours(16) });
            var dentist = anna.Events.Insert(new Event { Summary = "Dentist", Start = new EventDateTime { DateTime = Tomorrow.AddHours(8) }, End = new EventDateTime { DateTime = Tomorrow.AddHours(9) } }, "primary").Execute();

            new Facade(db, Fixture.Weeks("-1", "2"), 7).Run();

            var kickOff = Events(anna, "WorkBook").Single();
            Assert.Equal("Kick-off", kickOff.Summary);
            Assert.Equal("101", kickOff.ExtendedProperties.Private["TaskId"]);
            Assert.Equal("Holiday", Events(anna, "WorkBook Absence").Single().Summary);
            using (var dc = new WorkBookDataContext(db))
            {
                Assert.Equal(kickOff.Id, dc.CalendarImports.Single(x => x.TaskId == 101).EventId);
                Assert.Equal(kickOff.Id, dc.ResourceActivityExternalLinks.Single(x => x.RessourceActivityId == 101).EventId);
                var imported = dc.CalendarImports.Single(x => !x.IsWorkBook);
                Assert.Equal(new object[] { dentist.Id, "Dentist", Tomorrow.AddHours(8), true }, new object[] { imported.EventId, imported.Subject, imported.StartDate, imported.DoCreate });
                Assert.False(dc.CalendarImports.Any(x => x.IsWorkBook && x.DoCreate));

                var task = dc.CalendarImports.Single(x => x.TaskId == 101);
                task.Subject = "Kick-off (room 2)";
                task.DoUpdate = true;
                dc.CalendarImports.Single(x => x.TaskId == 102).DoDelete = true;
                dc.SubmitChanges();
            }
            dentist.Start.DateTime = Tomorrow.AddHours(15);
            dentist.End.DateTime = Tomorrow.AddHours(16);
            anna.Events.Update(dentist, "primary", dentist.Id).Execute();

            new Facade(db, Fixture.Weeks("-1", "2"), 7).Run();

            Assert.Equal("Kick-off (room 2)", Events(anna, "WorkBook").Single().Summary);
            Assert.Empty(Events(anna, "WorkBook Absence"));
            using (var dc = new WorkBookDataContext(db))
            {
                var imported = dc.CalendarImports.Single(x => !x.IsWorkBook);
                Assert.Equal(Tomorrow.AddHours(15), imported.StartDate);
                Assert.True(imported.DoUpdate);
                Assert.False(dc.CalendarImports.Any(x => x.TaskId == 102));
                Assert.False(dc.ResourceActivityExternalLinks.Any(x => x.RessourceActivityId == 102));
            }
        }

        [Fact]
        public void GoogleResource_EveryOccurrenceOfALongSeriesComesBack()
        {
            string db = fixture.NewDatabase();
            CalendarService gus;
            Add(db, GoogleRess(4, fixture.SignIn("gus@example.com", out gus)));
            // 300 daily occurrences inside the year's window: more than one page of instances.
            gus.Events.Insert(new Event { Summary = "Stand-up", Recurrence = new List<string> { "RRULE:FREQ=DAILY;COUNT=300" }, Start = new EventDateTime { DateTime = Tomorrow.AddHours(10) }, End = new EventDateTime { DateTime = Tomorrow.AddHours(10.25) } }, "primary").Execute();

            new Facade(db, Fixture.Weeks("0", "52"), 7).Run();

            using (var dc = new WorkBookDataContext(db))
                Assert.Equal(300, dc.CalendarImports.Count(x => x.Subject == "Stand-up"));
        }

        private static Ress ExchangeRess(int id, string url, string password)
        {
            return new Ress { RessID = id, EmpID = id, RessNavn = "R" + id, RessAktiv = true, CalendarImportType = (int)ProviderType.ExhangeProvider, CalendarImportUser = "dan",
                              CalendarImportPassword = password, CalenderSyncServerURL = url, CalendarSyncServerVersion = (int)Ews.RequestServerVersion.Exchange2010 };
        }

        [Fact]
        public void ExchangeResource_TasksBecomeCalendarItemsAndChangedItemsComeBack()
        {
            string db = fixture.NewDatabase();
            var dan = new Ews.Service(fixture.ExchangeUrl, new NetworkCredential("dan", "secret"));
            Add(db, new Emp { EmpID = 30 }, ExchangeRess(30, fixture.ExchangeUrl, "secret"),
                new CalendarImport { ResourceId = 30, TaskId = 301, IsWorkBook = true, DoCreate = true, Subject = "Review", Body = "Task 301", StartDate = Tomorrow.AddHours(9), EndDate = Tomorrow.AddHours(10) });
            var lunch = dan.CreateItem(new Ews.Appointment { Subject = "Lunch", Body = new Ews.Body("Canteen"), StartTime = Tomorrow.AddHours(12), EndTime = Tomorrow.AddHours(13) }, Ews.StandardFolder.Calendar);

            new Facade(db, Fixture.Weeks("-1", "2"), 7).Run();

            var review = dan.FindItem(Ews.StandardFolder.Calendar).Items.OfType<Ews.Appointment>().Single(x => x.Subject == "Review");
            Assert.Equal(new object[] { Extension.WorkBookTag, Tomorrow.AddHours(9) }, new object[] { review.Categories.Single(), review.StartTime.ToLocalTime() });
            using (var dc = new WorkBookDataContext(db))
            {
                Assert.Equal(review.ItemId.Id, dc.CalendarImports.Single(x => x.TaskId == 301).EventId);
                var imported = dc.CalendarImports.Single(x => !x.IsWorkBook);
                Assert.Equal(new object[] { lunch.Id, "Lunch", Tomorrow.AddHours(12), true }, new object[] { imported.EventId, imported.Subject, imported.StartDate, imported.DoCreate });
                var task = dc.CalendarImports.Single(x => x.TaskId == 301);
                task.Subject = "Review (room 2)";
                task.DoUpdate = true;
                dc.SubmitChanges();
            }
            dan.UpdateItem(lunch, new Ews.Property(Ews.ItemPropertyPath.Subject, "Lunch with Eve"));

            new Facade(db, Fixture.Weeks("-1", "2"), 7).Run();

            Assert.Equal("Review (room 2)", dan.GetItem(review.ItemId).Subject);
            using (var dc = new WorkBookDataContext(db))
            {
                var imported = dc.CalendarImports.Single(x => !x.IsWorkBook);
                Assert.Equal(new object[] { "Lunch with Eve", true }, new object[] { imported.Subject, imported.DoUpdate });
            }
        }

        [Fact]
        public void ExchangeResource_AnItemOutsideTheWindowIsNotImported()
        {
            string db = fixture.NewDatabase();
            var dan = new Ews.Service(fixture.ExchangeUrl, new NetworkCredential("dan", "secret"));
            Add(db, new Emp { EmpID = 32 }, ExchangeRess(32, fixture.ExchangeUrl, "secret"));
            var inside = dan.CreateItem(new Ews.Appointment { Subject = "Inside", StartTime = DateTime.Today.AddDays(28).AddHours(10), EndTime = DateTime.Today.AddDays(28).AddHours(11) }, Ews.StandardFolder.Calendar);
            dan.CreateItem(new Ews.Appointment { Subject = "Outside", StartTime = DateTime.Today.AddDays(70).AddHours(10), EndTime = DateTime.Today.AddDays(70).AddHours(11) }, Ews.StandardFolder.Calendar);

            new Facade(db, Fixture.Weeks("3", "5"), 7).Run();
            new Facade(db, Fixture.Weeks("3", "5"), 7).Run();

            using (var dc = new WorkBookDataContext(db))
                Assert.Equal(inside.Id, dc.CalendarImports.Single().EventId);
        }

        [Fact]
        public void FailedLogin_IsCountedAndTheThirdSendsTheLockOutNotice()
        {
            string db = fixture.NewDatabase();
            var ress = ExchangeRess(31, fixture.ExchangeUrl, "wrong");
            ress.CalendarImportFailedLoginAttemptCount = 1;
            var session = new LoginSession { ResourceId = 31, LastSeen = DateTime.UtcNow };
            session.SessionNotificationSubscriptions.Add(new SessionNotificationSubscription { ChannelName = "ConversationAddNotification" });
            Add(db, new Emp { EmpID = 31 }, ress, session);

            new Facade(db, Fixture.Weeks("0", "1"), 7).Run();
            using (var dc = new WorkBookDataContext(db))
            {
                Assert.Equal(2, dc.Resses.Single().CalendarImportFailedLoginAttemptCount);
                Assert.Empty(dc.SessionNotifications);
            }

            new Facade(db, Fixture.Weeks("0", "1"), 7).Run();

            using (var dc = new WorkBookDataContext(db))
            {
                var locked = dc.Resses.Single();
                Assert.Equal(new object[] { 3, (int)CalendarImportSyncAction.none }, new object[] { locked.CalendarImportFailedLoginAttemptCount, locked.CalendarImportSyncAction });
                int convId = dc.ExecuteQuery<int>("SELECT [ConvId] FROM [dbo].[Conversations] WHERE [RessID] = {0} AND [TextKey] = {1}", 31, "CalendarImportMaxFailedLoginAttempt").Single();
                Assert.Equal(convId.ToString(), dc.SessionNotifications.Single().Data);
                Assert.Contains("Login failed", dc.CalendarImportLogs.Select(x => x.MessageText));
            }
        }

        [Fact]
        public void ImportLog_GroupsARunAndRecordsItsError()
        {
            string db = fixture.NewDatabase();
            CalendarService bo;
            // An update for an event of a WorkBook calendar that the account does not have.
            Add(db, GoogleRess(2, fixture.SignIn("bo@example.com", out bo)),
                new CalendarImport { ResourceId = 2, TaskId = 5, IsWorkBook = true, DoUpdate = true, EventId = "gone", Subject = "Review", StartDate = Tomorrow, EndDate = Tomorrow.AddHours(1) });

            new Facade(db, Fixture.Weeks("0", "1"), 7).Run();

            using (var dc = new WorkBookDataContext(db))
            {
                var log = dc.CalendarImportLogs.OrderBy(x => x.Id).ToList();
                Assert.Equal(new[] { "Start", "External items: 0", "Finish, but with error" }, log.Select(x => x.MessageText));
                Assert.Single(log.Select(x => x.SessionId).Distinct());
                Assert.All(log, x => Assert.Equal(2, x.ResourceId));
                Assert.Contains("KeyNotFoundException", log.Last().Exception);
                var ress = dc.Resses.Single();
                Assert.False(ress.CalenderImportLastSyncSuccessful);
                Assert.NotNull(ress.CalendarImportLastSync);
                Assert.Null(ress.CalendarImportLastSyncKey);
            }
        }

        /// <summary>The scheduler renames resource 5 in the database once its sync has started (seen through the sync's log).</summary>
        private class RenameOnStart : log4net.Appender.AppenderSkeleton
        {
            public string Db;
            protected override void Append(log4net.Core.LoggingEvent e)
            {
                if (Db == null || !e.RenderedMessage.EndsWith(" - Start")) return;
                using (var dc = new WorkBookDataContext(Db))
                {
                    dc.Resses.Single(x => x.RessID == 5).RessNavn = "Renamed";
                    dc.SubmitChanges();
                }
                Db = null;
            }
        }

        [Fact]
        public void ResourceChangedWhileItSyncs_IsStillSaved_AndSoAreTheOthers()
        {
            string db = fixture.NewDatabase();
            CalendarService unused;
            Add(db, GoogleRess(5, fixture.SignIn("hal@example.com", out unused)), GoogleRess(6, fixture.SignIn("ida@example.com", out unused)));
            var repository = log4net.LogManager.CreateRepository(Guid.NewGuid().ToString());
            log4net.Config.BasicConfigurator.Configure(repository, new RenameOnStart { Db = db });
            var facade = new Facade(db, Fixture.Weeks("0", "1"), 7);
            facade.Log = log4net.LogManager.GetLogger(repository.Name, "sync");
            try { facade.Run(); }
            finally { facade.Log = null; }

            using (var dc = new WorkBookDataContext(db))
            {
                Assert.Equal(new[] { "Renamed", "R6" }, dc.Resses.OrderBy(x => x.RessID).Select(x => x.RessNavn));
                Assert.All(dc.Resses, x => Assert.NotNull(x.CalendarImportLastSync));
            }
        }

        [Fact]
        public void LockOutNotice_IsAConversationAndReachesRecentSessionsOnly()
        {
            string db = fixture.NewDatabase();
            using (var dc = new WorkBookDataContext(db))
            {
                var recent = new LoginSession { ResourceId = 3, LastSeen = DateTime.UtcNow };
                var old = new LoginSession { ResourceId = 3, LastSeen = DateTime.UtcNow.AddMinutes(-5) };
                recent.SessionNotificationSubscriptions.Add(new SessionNotificationSubscription { ChannelName = "ConversationAddNotification" });
                old.SessionNotificationSubscriptions.Add(new SessionNotificationSubscription { ChannelName = "ConversationAddNotification" });
                dc.LoginSessions.InsertAllOnSubmit(new[] { recent, old });
                dc.SubmitChanges();

                int? type = 7, refId = null, convId = null;
                dc.ConversationsAdd(3, "disabled", ref type, ref refId, ref refId, ref refId, true, false, null, true, "CalendarImportMaxFailedLoginAttempt", false, true, ref convId);
                Assert.True(convId > 0);
                Assert.Equal(convId, dc.ExecuteQuery<int>("SELECT [ConvId] FROM [dbo].[Conversations] WHERE [RessID] = {0} AND [TextKey] = {1}", 3, "CalendarImportMaxFailedLoginAttempt").Single());

                var facade = new Facade(db, Fixture.Weeks("0", "1"), 7);
                Assert.True(facade.SendToUser(3, "ConversationAddNotification", convId.ToString(), dc));
                Assert.False(facade.SendToUser(3, "ConversationUpdateNotification", convId.ToString(), dc));
                var sent = dc.SessionNotifications.Single();
                Assert.Equal(convId.ToString(), sent.Data);
                Assert.Equal(recent.LoginSessionId, sent.SessionNotificationSubscription.SessionId);
            }
        }

        [Fact]
        public void SyncActions_SkipNoneInactiveAndLockedOut_AndRemoveWorkBookCalendars()
        {
            string db = fixture.NewDatabase();
            CalendarService cy;
            var removing = GoogleRess(14, fixture.SignIn("cy@example.com", out cy));
            removing.CalendarImportSyncAction = (int)CalendarImportSyncAction.deleteWorkBookItems;
            var none = GoogleRess(11, "{}");
            none.CalendarImportSyncAction = (int)CalendarImportSyncAction.none;
            var inactive = GoogleRess(12, "{}");
            inactive.RessAktiv = false;
            var lockedOut = GoogleRess(13, "{}");
            lockedOut.CalendarImportFailedLoginAttemptCount = 3;
            Add(db, none, inactive, lockedOut, removing,
                new CalendarImport { ResourceId = 14, TaskId = 9, IsWorkBook = true, DoCreate = true, Subject = "Task", StartDate = Tomorrow, EndDate = Tomorrow.AddHours(1) });
            var workBook = cy.Calendars.Insert(new Calendar { Summary = "WorkBook" }).Execute();
            cy.Events.Insert(new Event { Summary = "Old task", Start = new EventDateTime { DateTime = Tomorrow }, End = new EventDateTime { DateTime = Tomorrow.AddHours(1) } }, workBook.Id).Execute();
            cy.Events.Insert(new Event { Summary = "Lunch", Start = new EventDateTime { DateTime = Tomorrow }, End = new EventDateTime { DateTime = Tomorrow.AddHours(1) } }, "primary").Execute();

            new Facade(db, Fixture.Weeks("0", "1"), 7).Run();

            Assert.Null(Events(cy, "WorkBook"));
            using (var dc = new WorkBookDataContext(db))
            {
                Assert.Equal(new[] { 14 }, dc.Resses.Where(x => x.CalendarImportLastSync != null).Select(x => x.RessID));
                Assert.Equal(new[] { 14 }, dc.CalendarImportLogs.Select(x => x.ResourceId).Distinct());
                Assert.True(dc.CalendarImports.Single().DoCreate);
            }
        }

        [Fact]
        public void WeekWindow_CountsWeeksFromToday()
        {
            var facade = new Facade(null, Fixture.Weeks("-2", "3"), 1);
            Assert.Equal(DateTime.Today.AddDays(-14), facade.StartDate);
            Assert.Equal(DateTime.Today.AddDays(21), facade.EndDate);
            facade = new Facade(null, Fixture.Weeks("x", ""), 1);
            Assert.Equal(DateTime.Today, facade.StartDate);
            Assert.Equal(DateTime.Today, facade.EndDate);
            Assert.Throws<KeyNotFoundException>(() => new Facade(null, new Dictionary<int, string> { { 1, "0" } }, 1));
        }

        [Fact]
        public void Worker_ImportsOnlyOthersItems_IgnoresCategories_AndDeletesOnlyInsideTheWindow()
        {
            string db = fixture.NewDatabase();
            var ress = GoogleRess(20, "{}");
            Add(db, ress,
                new CalendarImport { ResourceId = 20, EventId = "vanished", Subject = "Gone", StartDate = Tomorrow, EndDate = Tomorrow.AddHours(1) },
                new CalendarImport { ResourceId = 20, EventId = "later", Subject = "Next month", StartDate = Tomorrow.AddDays(40), EndDate = Tomorrow.AddDays(40).AddHours(1) });
            var worker = new Worker { Ress = ress, ConnectionString = db, StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(7), IgnoreCats = new List<string> { "Private" }, Offset = 1 };

            var todo = worker.HandleItems(new List<CalendarEvent>
            {
                new CalendarEvent { EventId = "a", ResourceId = 20, Subject = "Meeting", StartDate = Tomorrow.AddHours(10), EndDate = Tomorrow.AddHours(11), Categori = "Blue" },
                new CalendarEvent { EventId = "b", ResourceId = 20, Subject = "Doctor", StartDate = Tomorrow, EndDate = Tomorrow.AddHours(1), Categori = "Blue;Private" },
                new CalendarEvent { EventId = "c", ResourceId = 20, Subject = "Own task", StartDate = Tomorrow, EndDate = Tomorrow.AddHours(1), IsWorkBook = true, TaskId = 4 },
                null
            });

            Assert.Empty(todo.CreatedItems.Concat(todo.UpdatedItems).Concat(todo.DeletedItems));
            using (var dc = new WorkBookDataContext(db))
            {
                var rows = dc.CalendarImports.ToList();
                Assert.Equal(new[] { "vanished", "later", "a" }, rows.Select(x => x.EventId));
                Assert.Equal(new[] { true, false, false }, rows.Select(x => x.DoDelete));
                Assert.True(rows[2].DoCreate);
                Assert.Equal(Tomorrow.AddHours(9), rows[2].StartDate);
            }
        }

        [Theory]
        [InlineData(2, 1)]
        [InlineData(-2, 7 * 24 + 23)]
        public void Worker_WithAnOffset_KeepsOneRowPerItemOverRuns(int offset, int hours)
        {
            string db = fixture.NewDatabase();
            var ress = GoogleRess(21, "{}");
            Add(db, ress);
            var worker = new Worker { Ress = ress, ConnectionString = db, StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(7), Offset = offset };
            var item = new CalendarEvent { EventId = "edge", ResourceId = 21, Subject = "Edge", StartDate = DateTime.Today.AddHours(hours), EndDate = DateTime.Today.AddHours(hours).AddMinutes(30) };

            worker.HandleItems(new List<CalendarEvent> { item });
            worker.HandleItems(new List<CalendarEvent> { item });

            using (var dc = new WorkBookDataContext(db))
                Assert.Equal(new object[] { "edge", false }, dc.CalendarImports.Select(x => new object[] { x.EventId, x.DoDelete }).Single());
        }

        [Fact]
        public void EventIdMapping_TaskIdMarksWorkBookEvents_AndOffsetsAndFlagsConvert()
        {
            Func<Event> timed = () => new Event { Id = "e1", Summary = "S", Start = new EventDateTime { DateTime = Tomorrow }, End = new EventDateTime { DateTime = Tomorrow.AddHours(1) } };
            var own = timed();
            own.ExtendedProperties = new Event.ExtendedPropertiesData { Private = new Dictionary<string, string> { { "TaskId", "42" } } };
            var converted = own.Convert(5);
            Assert.Equal(new object[] { true, 42, 5, "e1" }, new object[] { converted.IsWorkBook, converted.TaskId, converted.ResourceId, converted.EventId });
            Assert.False(timed().Convert(5).IsWorkBook);
            var tentative = timed();
            tentative.Status = "tentative";
            Assert.Equal("TENTATIVE - S", tentative.Convert(5).Subject);
            var week = timed();
            week.Id = "Weeknum50";
            Assert.Null(week.Convert(5));
            var allDay = new Event { Id = "d", Start = new EventDateTime { Date = "2026-03-02" }, End = new EventDateTime { Date = "2026-03-03" } };
            Assert.True(allDay.Convert(5).AllDayEvent);

            string instance = "abc".CustomizeEventId(new DateTime(2026, 3, 2, 9, 0, 0, DateTimeKind.Utc));
            Assert.Equal("abc_20260302T090000Z", instance);
            Assert.Equal(instance, instance.CustomizeEventId(DateTime.UtcNow));

            var row = new CalendarImport { DoDelete = true, StartDate = Tomorrow, EndDate = Tomorrow.AddDays(1), IsWorkBook = true };
            var item = row.Convert(2m);
            Assert.Equal(new object[] { ActionType.Deleted, Tomorrow.AddHours(2) }, new object[] { item.ActionType, item.StartDate });
            var back = new CalendarEvent { ActionType = ActionType.Updated, AllDayEvent = true, StartDate = Tomorrow, EndDate = Tomorrow.AddDays(1) }.Convert(2m);
            Assert.Equal(new object[] { true, false, Tomorrow.AddHours(-2), Tomorrow.AddHours(-2) }, new object[] { back.DoUpdate, back.DoCreate, back.StartDate, back.EndDate });
            item.ActionType = ActionType.Updated;
            Assert.False(item.Convert(2m).DoUpdate);
        }
    }
}
