using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CalendarSync;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Calendar.v3;
using Google.Apis.Json;
using Google.Apis.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalendarSync.Tests
{
    /// <summary>The Google Calendar and Exchange stand-ins on free ports of 127.0.0.1, and fresh databases from the shipped script.</summary>
    public class Fixture : IDisposable
    {
        public const string ClientId = "test-client";
        public const string ClientSecret = "test-secret";
        public readonly GoogleCalendarServer.CalendarServer Google;
        public readonly string ExchangeUrl;
        private readonly Process exchange;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "calendarsync-tests-" + Guid.NewGuid().ToString("N"));
        private readonly DbProviderFactory factory;

        public Fixture()
        {
            Directory.CreateDirectory(dir);
            // Under Mono's test host the test assembly's configuration is gone after the first HTTP request,
            // so the database provider (and the data context's) is looked up before anything else.
            factory = DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings["CalendarSync.Properties.Settings.wbMasterConnectionString"].ProviderName);
            NewDatabase();
            Google = new GoogleCalendarServer.CalendarServer(FreePort(), ClientId, ClientSecret);
            Google.Start();
            Environment.SetEnvironmentVariable("GOOGLE_CALENDAR_BASE_URI", Google.CalendarUri);
            // stubs/ExchangeServer (copied next to the tests) answers once it has printed its first line; it takes dan/secret only.
            int exchangePort = FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            exchange = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + exchangePort + " dan secret") { UseShellExecute = false, RedirectStandardOutput = true });
            exchange.StandardOutput.ReadLine();
            ExchangeUrl = "http://127.0.0.1:" + exchangePort + "/EWS/Exchange.asmx";
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>A new database with the schema and the system variables the sync reads.</summary>
        public string NewDatabase()
        {
            string connectionString = "Data Source=" + Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db");
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "CalendarSync.sql"));
                command.ExecuteNonQuery();
            }
            using (var dc = new WorkBookDataContext(connectionString))
                foreach (var v in new[] { new[] { "575", "Private" }, new[] { "862", "0" }, new[] { "877", "3" }, new[] { "936", ClientId }, new[] { "937", ClientSecret } })
                    dc.ExecuteCommand("INSERT INTO [dbo].[SysVal] ([SysValID], [Value]) VALUES ({0}, {1})", v[0], v[1]);
            return connectionString;
        }

        AuthorizationCodeFlow Flow()
        {
            return new AuthorizationCodeFlow(new AuthorizationCodeFlow.Initializer(Google.Url + "auth", Google.Url + "token")
            {
                ClientSecrets = new ClientSecrets { ClientId = ClientId, ClientSecret = ClientSecret },
                Scopes = new[] { CalendarService.Scope.Calendar }
            });
        }

        /// <summary>Connects a Google account as the scheduler does; returns the token JSON it stores and the account's own client.</summary>
        public string SignIn(string user, out CalendarService service)
        {
            TokenResponse token = Flow().ExchangeCodeForTokenAsync(user, user, "urn:ietf:wg:oauth:2.0:oob", CancellationToken.None).Result;
            service = new CalendarService(new BaseClientService.Initializer { HttpClientInitializer = new UserCredential(Flow(), user, token) });
            return NewtonsoftJsonSerializer.Instance.Serialize(token);
        }

        public static Dictionary<int, string> Weeks(string start, string end)
        {
            return new Dictionary<int, string> { { 1, start }, { 2, end } };
        }

        public void Dispose()
        {
            Google.Dispose();
            try { Process.GetProcessById(exchange.Id).Kill(); } catch (ArgumentException) { }
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}
