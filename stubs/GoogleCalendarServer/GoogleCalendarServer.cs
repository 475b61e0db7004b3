// Stand-in for Google's Calendar service (API v3 paths under /calendar/v3/) and its sign-in (/token), not
// to be had here: a small HTTP server on 127.0.0.1 that keeps each signed-in user's calendars and events
// in memory. Sign-in: POST /token with grant_type=authorization_code (code = the user's address) or
// grant_type=refresh_token, and the client id and secret it was started with; calendar requests need
// "Authorization: Bearer <access token>" and are answered 401 otherwise.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GoogleCalendarServer
{
    public class CalendarServer : IDisposable
    {
        private class Cal { public string Id, Summary, Description, ColorId; public bool Primary; public List<JObject> Events = new List<JObject>(); }
        private class User { public string Name, RefreshToken; public List<Cal> Calendars = new List<Cal>(); }

        private readonly HttpListener listener = new HttpListener();
        private readonly string clientId, clientSecret;
        private readonly Dictionary<string, User> users = new Dictionary<string, User>();
        private readonly Dictionary<string, User> accessTokens = new Dictionary<string, User>();
        private readonly object sync = new object();
        private int counter;
        private Thread thread;

        public CalendarServer(int port, string clientId, string clientSecret)
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
        }

        public string Url { get; private set; }
        /// <summary>The address the Calendar client is pointed at (GOOGLE_CALENDAR_BASE_URI).</summary>
        public string CalendarUri { get { return Url + "calendar/v3/"; } }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8790;
            using (var server = new CalendarServer(port, args.Length > 1 ? args[1] : "client-id", args.Length > 2 ? args[2] : "client-secret"))
            {
                server.Start();
                Console.WriteLine("Google Calendar stand-in on " + server.CalendarUri + " (sign-in: " + server.Url + "token); Ctrl+C or end of input stops it.");
                Console.In.ReadToEnd();
            }
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    try { Handle(context); }
                    catch (Exception ex) { Reply(context, 500, Error(500, ex.Message)); }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            Stream input = request.InputStream;
            if (request.Headers["Content-Encoding"] == "gzip") input = new System.IO.Compression.GZipStream(input, System.IO.Compression.CompressionMode.Decompress);
            string body = new StreamReader(input, Encoding.UTF8).ReadToEnd();
            lock (sync)
            {
                if (path == "/token" && request.HttpMethod == "POST")
                {
                    SignIn(context, HttpUtility.ParseQueryString(body));
                    return;
                }
                if (!path.StartsWith("/calendar/v3/"))
                {
                    Reply(context, 404, Error(404, "Not Found"));
                    return;
                }
                User user;
                string auth = request.Headers["Authorization"] ?? "";
                if (!auth.StartsWith("Bearer ") || !accessTokens.TryGetValue(auth.Substring(7), out user))
                {
                    Reply(context, 401, Error(401, "Invalid Credentials"));
                    return;
                }
                string[] p = path.Substring("/calendar/v3/".Length).Split('/').Select(Uri.UnescapeDataString).ToArray();
                var result = Calendar(user, request.HttpMethod, p, request.QueryString, body.Length > 0 ? JObject.Parse(body) : null);
                if (result == null) Reply(context, 404, Error(404, "Not Found"));
                else Reply(context, 200, result);
            }
        }

        private void SignIn(HttpListenerContext context, System.Collections.Specialized.NameValueCollection form)
        {
            if (form["client_id"] != clientId || form["client_secret"] != clientSecret)
            {
                Reply(context, 401, new JObject { ["error"] = "invalid_client", ["error_description"] = "The OAuth client was not found." });
                return;
            }
            User user = null;
            if (form["grant_type"] == "authorization_code" && !string.IsNullOrEmpty(form["code"]))
            {
                if (!users.TryGetValue(form["code"], out user))
                {
                    user = new User { Name = form["code"], RefreshToken = "1//" + Guid.NewGuid().ToString("N") };
                    user.Calendars.Add(new Cal { Id = user.Name, Summary = user.Name, Primary = true });
                    users.Add(user.Name, user);
                }
            }
            else if (form["grant_type"] == "refresh_token")
            {
                user = users.Values.FirstOrDefault(u => u.RefreshToken == form["refresh_token"]);
            }
            if (user == null)
            {
                Reply(context, 400, new JObject { ["error"] = "invalid_grant", ["error_description"] = "Token has been expired or revoked." });
                return;
            }
            string access = "ya29." + Guid.NewGuid().ToString("N");
            accessTokens[access] = user;
            Reply(context, 200, new JObject { ["access_token"] = access, ["token_type"] = "Bearer", ["expires_in"] = 3599, ["refresh_token"] = user.RefreshToken, ["scope"] = form["scope"] ?? "https://www.googleapis.com/auth/calendar" });
        }

        private JToken Calendar(User user, string method, string[] p, System.Collections.Specialized.NameValueCollection query, JObject body)
        {
            if (p.Length == 1 && p[0] == "colors")
                return new JObject { ["kind"] = "calendar#colors" };
            if (p.Length >= 3 && p[0] == "users" && p[1] == "me" && p[2] == "calendarList")
            {
                if (p.Length == 3)
                    return new JObject { ["kind"] = "calendar#calendarList", ["items"] = new JArray(user.Calendars.Select(ListEntry)) };
                var entry = Find(user, p[3]);
                if (entry == null) return null;
                if (method == "PUT") { entry.ColorId = (string)body["colorId"]; entry.Summary = (string)body["summary"] ?? entry.Summary; }
                return ListEntry(entry);
            }
            if (p[0] != "calendars") return null;
            if (p.Length == 1 && method == "POST")
            {
                var created = new Cal { Id = NewId() + "@group.calendar.google.com", Summary = (string)body["summary"], Description = (string)body["description"] };
                user.Calendars.Add(created);
                return new JObject { ["kind"] = "calendar#calendar", ["id"] = created.Id, ["summary"] = created.Summary, ["description"] = created.Description };
            }
            var cal = Find(user, p[1]);
            if (cal == null) return null;
            if (p.Length == 2 && method == "DELETE")
            {
                user.Calendars.Remove(cal);
                return "";
            }
            if (p.Length < 3 || p[2] != "events") return null;
            if (p.Length == 3 && method == "GET")
                return List(cal.Events.Where(e => Overlaps(e, query["timeMin"], query["timeMax"])).ToList(), query["pageToken"]);
            if (p.Length == 3 && method == "POST")
            {
                body["id"] = NewId();
                body["status"] = body["status"] ?? "confirmed";
                cal.Events.Add(body);
                return body;
            }
            var ev = cal.Events.FirstOrDefault(e => (string)e["id"] == p[3]);
            if (ev == null) return null;
            if (p.Length == 5 && p[4] == "instances")
                return List(Instances(ev), query["pageToken"]);
            if (method == "PUT")
            {
                body["id"] = ev["id"];
                cal.Events[cal.Events.IndexOf(ev)] = body;
                return body;
            }
            if (method == "DELETE")
            {
                cal.Events.Remove(ev);
                return "";
            }
            return ev;
        }

        private static JObject ListEntry(Cal c)
        {
            var o = new JObject { ["kind"] = "calendar#calendarListEntry", ["id"] = c.Id, ["summary"] = c.Summary };
            if (c.Primary) o["primary"] = true;
            if (c.ColorId != null) o["colorId"] = c.ColorId;
            return o;
        }

        private static Cal Find(User user, string id)
        {
            return user.Calendars.FirstOrDefault(c => c.Id == id || (id == "primary" && c.Primary));
        }

        private string NewId()
        {
            return "ev" + (++counter).ToString("D6", CultureInfo.InvariantCulture) + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>Pages of 250 events; the page token is the index of the page's first event.</summary>
        private static JObject List(List<JObject> events, string pageToken)
        {
            int from = string.IsNullOrEmpty(pageToken) ? 0 : int.Parse(pageToken);
            var result = new JObject { ["kind"] = "calendar#events", ["items"] = new JArray(events.Skip(from).Take(250)) };
            if (from + 250 < events.Count) result["nextPageToken"] = (from + 250).ToString(CultureInfo.InvariantCulture);
            return result;
        }

        private static DateTime When(JToken time)
        {
            var raw = (string)time["dateTime"] ?? (string)time["date"];
            return DateTime.Parse(raw, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        private static bool Overlaps(JObject ev, string timeMin, string timeMax)
        {
            var instances = ev["recurrence"] != null ? Instances(ev) : new List<JObject> { ev };
            return instances.Any(e =>
                (timeMin == null || When(e["end"]) > When(new JObject { ["dateTime"] = timeMin })) &&
                (timeMax == null || When(e["start"]) < When(new JObject { ["dateTime"] = timeMax })));
        }

        /// <summary>Expands RRULE:FREQ=DAILY|WEEKLY[;INTERVAL=n][;COUNT=n] (10 occurrences without COUNT).</summary>
        private static List<JObject> Instances(JObject master)
        {
            var result = new List<JObject>();
            if (master["recurrence"] == null) return result;
            var rule = ((JArray)master["recurrence"]).Select(x => (string)x).FirstOrDefault(x => x.StartsWith("RRULE:")) ?? "RRULE:FREQ=DAILY;COUNT=1";
            var parts = rule.Substring(6).Split(';').Select(x => x.Split('=')).ToDictionary(x => x[0], x => x[1]);
            int count = parts.ContainsKey("COUNT") ? int.Parse(parts["COUNT"]) : 10;
            int interval = parts.ContainsKey("INTERVAL") ? int.Parse(parts["INTERVAL"]) : 1;
            int step = (parts["FREQ"] == "WEEKLY" ? 7 : 1) * interval;
            for (int i = 0; i < count; i++)
            {
                var instance = (JObject)master.DeepClone();
                instance.Remove("recurrence");
                foreach (var name in new[] { "start", "end" })
                {
                    var t = (JObject)instance[name];
                    if (t["dateTime"] != null) t["dateTime"] = When(t).AddDays(i * step).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
                    else t["date"] = When(t).AddDays(i * step).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                instance["recurringEventId"] = master["id"];
                instance["id"] = (string)master["id"] + "_" + When(instance["start"]).ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
                result.Add(instance);
            }
            return result;
        }

        private static JObject Error(int code, string message)
        {
            return new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message, ["errors"] = new JArray(new JObject { ["reason"] = message, ["message"] = message }) } };
        }

        private static void Reply(HttpListenerContext context, int status, JToken body)
        {
            context.Response.StatusCode = status;
            var text = body.Type == JTokenType.String && (string)body == "" ? "" : body.ToString(Formatting.None);
            var bytes = Encoding.UTF8.GetBytes(text);
            if (bytes.Length > 0) context.Response.ContentType = "application/json; charset=UTF-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
