using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CalendarSync;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Json;
using Google.Apis.Services;
using Ews = Independentsoft.Exchange;

namespace CalendarSync.Example
{
    /// <summary>
    /// Does what the scheduler around the calendar sync does: creates its database from the shipped script,
    /// fills a resource connected to Google and one connected to Exchange (the stand-ins on 127.0.0.1) with
    /// tasks for their calendars, runs the sync, changes things on both sides and runs it again.
    /// Usage: CalendarSync.Example.exe [database file] [port] [Exchange port]
    /// </summary>
    public static class Program
    {
        const string ClientId = "example-client.apps.googleusercontent.com";
        const string ClientSecret = "example-secret";

        public static int Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "calendarsync-example.db");
            int port = args.Length > 1 ? int.Parse(args[1]) : 8790;
            int exchangePort = args.Length > 2 ? int.Parse(args[2]) : 8791;
            if (File.Exists(file)) File.Delete(file);
            string connectionString = "Data Source=" + file;

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            var exchange = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + exchangePort) { UseShellExecute = false, RedirectStandardOutput = true });
            exchange.StandardOutput.ReadLine();
            string ewsUrl = "http://127.0.0.1:" + exchangePort + "/EWS/Exchange.asmx";
            Console.WriteLine("Exchange stand-in: " + ewsUrl);
            var dan = new Ews.Service(ewsUrl, new System.Net.NetworkCredential("dan", "dan-password"));
            using (var google = new GoogleCalendarServer.CalendarServer(port, ClientId, ClientSecret))
            try
            {
                google.Start();
                Environment.SetEnvironmentVariable("GOOGLE_CALENDAR_BASE_URI", google.CalendarUri);
                Console.WriteLine("Google Calendar stand-in: " + google.CalendarUri);

                CreateDatabase(connectionString);
                TokenResponse token = ConnectGoogle(google.Url, "anna@example.com");
                var anna = new CalendarService(new BaseClientService.Initializer { HttpClientInitializer = new UserCredential(Flow(google.Url), "anna", token) });
                Fill(connectionString, token, ewsUrl);

                DateTime tomorrow = DateTime.Today.AddDays(1);
                var dentist = anna.Events.Insert(new Event { Summary = "Dentist", Start = new EventDateTime { DateTime = tomorrow.AddHours(8) }, End = new EventDateTime { DateTime = tomorrow.AddHours(9) } }, "primary").Execute();
                anna.Events.Insert(new Event { Summary = "Stand-up", Recurrence = new List<string> { "RRULE:FREQ=DAILY;COUNT=3" }, Start = new EventDateTime { DateTime = tomorrow.AddHours(10) }, End = new EventDateTime { DateTime = tomorrow.AddHours(10.25) } }, "primary").Execute();
                var lunch = dan.CreateItem(new Ews.Appointment { Subject = "Lunch", StartTime = tomorrow.AddHours(12), EndTime = tomorrow.AddHours(13) }, Ews.StandardFolder.Calendar);

                Console.WriteLine("== First run (with the host's log4net logger)");
                log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(Program).Assembly));
                var facade = new Facade(connectionString, new Dictionary<int, string> { { 1, "-1" }, { 2, "2" } }, 7);
                facade.Log = log4net.LogManager.GetLogger(typeof(Program));
                facade.Run();
                log4net.LogManager.GetRepository(typeof(Program).Assembly).ResetConfiguration();
                Show(connectionString, anna, dan);

                Console.WriteLine("== Anna moves the dentist, Dan renames his lunch, WorkBook renames two tasks; second run");
                dan.UpdateItem(lunch, new Ews.Property(Ews.ItemPropertyPath.Subject, "Lunch with Eve"));
                dentist.Start.DateTime = tomorrow.AddHours(15);
                dentist.End.DateTime = tomorrow.AddHours(16);
                anna.Events.Update(dentist, "primary", dentist.Id).Execute();
                using (var dc = new WorkBookDataContext(connectionString))
                {
                    var task = dc.CalendarImports.Single(x => x.TaskId == 101);
                    task.Subject = "Project kick-off (room 2)";
                    task.DoUpdate = true;
                    var review = dc.CalendarImports.Single(x => x.TaskId == 201);
                    review.Subject = "Design review (room 4)";
                    review.DoUpdate = true;
                    dc.SubmitChanges();
                }
                new Facade(connectionString, new Dictionary<int, string> { { 1, "-1" }, { 2, "2" } }, 7).Run();
                Show(connectionString, anna, dan);
            }
            finally
            {
                exchange.Kill();
            }
            return 0;
        }

        static AuthorizationCodeFlow Flow(string server)
        {
            return new AuthorizationCodeFlow(new AuthorizationCodeFlow.Initializer(server + "auth", server + "token")
            {
                ClientSecrets = new ClientSecrets { ClientId = ClientId, ClientSecret = ClientSecret },
                Scopes = new[] { CalendarService.Scope.Calendar }
            });
        }

        /// <summary>The scheduler's "connect Google calendar" step: the authorization code is exchanged for tokens.</summary>
        static TokenResponse ConnectGoogle(string server, string code)
        {
            return Flow(server).ExchangeCodeForTokenAsync("anna", code, "urn:ietf:wg:oauth:2.0:oob", CancellationToken.None).Result;
        }

        static void CreateDatabase(string connectionString)
        {
            var entry = ConfigurationManager.ConnectionStrings["CalendarSync.Properties.Settings.wbMasterConnectionString"];
            using (DbConnection connection = DbProviderFactories.GetFactory(entry.ProviderName).CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "CalendarSync.sql"));
                command.ExecuteNonQuery();
            }
        }

        static void Fill(string connectionString, TokenResponse token, string ewsUrl)
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            using (var dc = new WorkBookDataContext(connectionString))
            {
                // 575: categories not imported, 862: hours offset, 877: failed logins before the lock-out,
                // 936/937: the Google client id and secret.
                foreach (var v in new[] { new[] { "575", "Private" }, new[] { "862", "0" }, new[] { "877", "3" }, new[] { "936", ClientId }, new[] { "937", ClientSecret } })
                    dc.ExecuteCommand("INSERT INTO [dbo].[SysVal] ([SysValID], [Value]) VALUES ({0}, {1})", v[0], v[1]);
                dc.Emps.InsertOnSubmit(new Emp { EmpID = 1 });
                dc.Resses.InsertOnSubmit(new Ress
                {
                    RessID = 1, RessNavn = "Anna", RessAktiv = true, EmpID = 1,
                    CalendarImportType = (int)ProviderType.GmailProvider,
                    GoogleCalendarRefreshToken = NewtonsoftJsonSerializer.Instance.Serialize(token)
                });
                dc.CalendarImports.InsertOnSubmit(new CalendarImport { ResourceId = 1, TaskId = 101, IsWorkBook = true, DoCreate = true, Subject = "Project kick-off", Body = "Task 101", StartDate = tomorrow.AddHours(13), EndDate = tomorrow.AddHours(14) });
                // Dan's calendar is on Exchange (his own login and server address).
                dc.Emps.InsertOnSubmit(new Emp { EmpID = 2 });
                dc.Resses.InsertOnSubmit(new Ress
                {
                    RessID = 2, RessNavn = "Dan", RessAktiv = true, EmpID = 2,
                    CalendarImportType = (int)ProviderType.ExhangeProvider, CalendarImportUser = "dan", CalendarImportPassword = "dan-password",
                    CalenderSyncServerURL = ewsUrl, CalendarSyncServerVersion = (int)Ews.RequestServerVersion.Exchange2010
                });
                dc.CalendarImports.InsertOnSubmit(new CalendarImport { ResourceId = 2, TaskId = 201, IsWorkBook = true, DoCreate = true, Subject = "Design review", Body = "Task 201", StartDate = tomorrow.AddHours(9), EndDate = tomorrow.AddHours(10) });
                dc.CalendarImports.InsertOnSubmit(new CalendarImport { ResourceId = 1, TaskId = 102, IsWorkBook = true, DoCreate = true, IsAbsence = true, AbsenceId = 5, Subject = "Holiday", StartDate = tomorrow.AddDays(1).AddHours(8), EndDate = tomorrow.AddDays(1).AddHours(16) });
                dc.SubmitChanges();
            }
        }

        static void Show(string connectionString, CalendarService anna, Ews.Service dan)
        {
            using (var dc = new WorkBookDataContext(connectionString))
            {
                foreach (var ress in dc.Resses.ToList())
                    Console.WriteLine("Resource {0}: last sync {1:u}, successful {2}, failed logins {3}", ress.RessNavn, ress.CalendarImportLastSync, ress.CalenderImportLastSyncSuccessful, ress.CalendarImportFailedLoginAttemptCount);
                Console.WriteLine("CalendarImport:");
                foreach (var r in dc.CalendarImports.ToList())
                    Console.WriteLine("  #{0} resource {10} task {1} {2} {3:g}-{4:t} event {5} workbook {6} create {7} update {8} delete {9}", r.RecordId, r.TaskId, r.Subject, r.StartDate, r.EndDate, r.EventId, r.IsWorkBook, r.DoCreate, r.DoUpdate, r.DoDelete, r.ResourceId);
                Console.WriteLine("ResourceActivityExternalLink:");
                foreach (var l in dc.ResourceActivityExternalLinks.ToList())
                    Console.WriteLine("  resource {0} task {1} -> event {2}", l.ResourceId, l.RessourceActivityId, l.EventId);
                Console.WriteLine("CalendarImportLog:");
                foreach (var l in dc.CalendarImportLogs.ToList())
                    Console.WriteLine("  {0:T} {1} {2}", l.Created, l.MessageText, l.ExceptionMessage);
            }
            Console.WriteLine("Google calendars of anna@example.com:");
            foreach (var cal in anna.CalendarList.List().Execute().Items)
                foreach (var e in anna.Events.List(cal.Id).Execute().Items)
                    Console.WriteLine("  [{0}] {1} {2:g}", cal.Summary, e.Summary, e.Start.DateTime);
            Console.WriteLine("Exchange calendar of dan:");
            foreach (var a in dan.FindItem(Ews.StandardFolder.Calendar).Items.OfType<Ews.Appointment>())
                Console.WriteLine("  [{0}] {1} {2:g} id {3}", string.Join(";", a.Categories), a.Subject, a.StartTime.ToLocalTime(), a.ItemId.Id);
        }
    }
}
