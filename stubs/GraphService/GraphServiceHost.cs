// Stand-in for the Graph service and its sign-in service (see Program.cs). The store knows nothing of Graph's resource
// names: a collection is the request path, an item is found by its id anywhere in the path. So it answers the client
// whatever names the client puts in its addresses.
//   sign-in: POST signin/token (client_credentials, password, authorization_code, refresh_token,
//            device_code grants) issues a bearer token; POST signin/devicecode issues a device code.
//   service: every request needs a bearer token that signin issued (else 401).
//            POST path            adds the body as a new item of collection "path" (an "id" is given when it has none);
//                                 POST path/add adds it to collection "path";
//                                 a body with "destinationId" sent to a path holding an item's id moves that item;
//                                 path/dismissReminder turns the reminder of the item whose id the path holds off;
//                                 another item action (path/send, /forward, /createReply, /addFavorite, /createLink,
//                                 a message's /sendMail, ...) adds the body to collection "path".
//            GET path             the item whose id the path ends with; else the items of collection "path"
//                                 ($orderby sorts them, $top and $skip page them; a next page is named in
//                                 "@odata.nextLink"); else, for an empty collection, the item whose id the path holds
//                                 (a part of that item); a path that names an item of a collection ("collection/id")
//                                 whose id matches nothing is an unknown item.
//            GET .../chats/getAllMessages   the messages of every chat (items of the collections ".../chats/{id}/messages").
//            GET path/content     the bytes of the item whose id the path holds (its "@content", base64).
//            PATCH path           merges the body into the item whose id the path holds.
//            DELETE path          removes the item whose id the path holds.
//            An unknown item (also of a move or another item action) answers 404 with a Graph error body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GraphService
{
	public sealed class GraphServiceHost : IDisposable
	{
		public sealed class Item
		{
			public string Id;
			public string Collection;
			public JObject Body;
		}

		private readonly HttpListener listener = new HttpListener();
		private readonly object gate = new object();
		private readonly List<Item> items = new List<Item>();
		private readonly HashSet<string> accessTokens = new HashSet<string>();
		private readonly HashSet<string> refreshTokens = new HashSet<string>();
		private readonly HashSet<string> deviceCodes = new HashSet<string>();
		private readonly List<string> requests = new List<string>();
		private static readonly string[] actions = { "send", "forward", "createReply", "createReplyAll", "createForward", "reply", "replyAll", "copy", "accept", "decline", "tentativelyAccept", "snoozeReminder", "dismissReminder", "cancel", "addFavorite", "createLink", "setPosition", "calculate", "createSession" };
		private Thread thread;

		public GraphServiceHost(int port)
		{
			Port = port;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public int Port { get; }

		public string ServiceUrl => "http://127.0.0.1:" + Port + "/graph/";

		public string SignInUrl => "http://127.0.0.1:" + Port + "/signin/";

		// "METHOD path" of every service request, in order; tests read it to find the address the client used.
		public IList<string> Requests
		{
			get { lock (gate) { return requests.ToList(); } }
		}

		public void Start()
		{
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "GraphService" };
			thread.Start();
		}

		public void Dispose()
		{
			try
			{
				listener.Stop();
				listener.Close();
			}
			catch (ObjectDisposedException)
			{
			}
		}

		// Adds an item to a collection, as a POST would; returns its id.
		public string Add(string collection, JObject body)
		{
			lock (gate)
			{
				return AddItem(collection, body).Id;
			}
		}

		// Puts a single resource at an address (a drive, a mailbox setting): the address itself is its key.
		public void Set(string path, JObject body)
		{
			lock (gate)
			{
				items.RemoveAll(i => i.Id == path);
				items.Add(new Item { Id = path, Collection = null, Body = body });
			}
		}

		public IList<Item> Items(string collection)
		{
			lock (gate)
			{
				return items.Where(i => i.Collection == collection).ToList();
			}
		}

		public Item Find(string id)
		{
			lock (gate)
			{
				return items.FirstOrDefault(i => i.Id == id);
			}
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Handle(context));
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			try
			{
				string body;
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				{
					body = reader.ReadToEnd();
				}
				string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
				int status;
				string answer;
				byte[] content = null;
				if (path.StartsWith("/signin/", StringComparison.Ordinal))
				{
					answer = SignIn(path.Substring("/signin/".Length), request.HttpMethod, body, out status);
				}
				else if (path.StartsWith("/graph/", StringComparison.Ordinal))
				{
					answer = Service(request, path.Substring("/graph/".Length), body, out status, out content);
				}
				else
				{
					status = 404;
					answer = Error("ResourceNotFound", "No such service.");
				}
				byte[] bytes = content ?? Encoding.UTF8.GetBytes(answer ?? "");
				response.StatusCode = status;
				if (content != null)
				{
					response.ContentType = "application/octet-stream";
				}
				else if (answer != null)
				{
					response.ContentType = "application/json";
				}
				response.ContentLength64 = bytes.Length;
				response.OutputStream.Write(bytes, 0, bytes.Length);
			}
			catch (Exception e)
			{
				try
				{
					response.StatusCode = 500;
					byte[] bytes = Encoding.UTF8.GetBytes(Error("InternalServerError", e.Message));
					response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				try
				{
					response.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		private string SignIn(string endpoint, string method, string body, out int status)
		{
			Dictionary<string, string> form = body.Split('&').Where(p => p.Length > 0).Select(p => p.Split(new[] { '=' }, 2))
				.ToDictionary(p => Uri.UnescapeDataString(p[0].Replace('+', ' ')), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
			string clientId;
			if (method != "POST" || !form.TryGetValue("client_id", out clientId) || clientId.Length == 0)
			{
				status = 400;
				return TokenError("invalid_request", "client_id is missing.");
			}
			lock (gate)
			{
				if (endpoint == "devicecode")
				{
					string deviceCode = Guid.NewGuid().ToString("N");
					deviceCodes.Add(deviceCode);
					status = 200;
					return new JObject { ["device_code"] = deviceCode, ["user_code"] = deviceCode.Substring(0, 8).ToUpperInvariant(), ["verification_uri"] = SignInUrl + "device", ["expires_in"] = 900, ["interval"] = 5, ["message"] = "Enter the code." }.ToString();
				}
				if (endpoint != "token")
				{
					status = 404;
					return TokenError("invalid_request", "Unknown endpoint.");
				}
				string grant;
				form.TryGetValue("grant_type", out grant);
				string value;
				bool granted;
				switch (grant)
				{
					case "client_credentials":
						granted = form.TryGetValue("client_secret", out value) && value.Length > 0 || form.ContainsKey("client_assertion");
						break;
					case "password":
						granted = form.TryGetValue("username", out value) && value.Length > 0 && form.TryGetValue("password", out value) && value.Length > 0;
						break;
					case "authorization_code":
						granted = form.TryGetValue("code", out value) && value.Length > 0;
						break;
					case "refresh_token":
						granted = form.TryGetValue("refresh_token", out value) && refreshTokens.Remove(value);
						break;
					case "urn:ietf:params:oauth:grant-type:device_code":
						granted = form.TryGetValue("device_code", out value) && deviceCodes.Remove(value);
						break;
					default:
						status = 400;
						return TokenError("unsupported_grant_type", "The grant type is not supported.");
				}
				if (!granted)
				{
					status = 400;
					return TokenError("invalid_grant", "The grant is not valid.");
				}
				string accessToken = Guid.NewGuid().ToString("N");
				string refreshToken = Guid.NewGuid().ToString("N");
				accessTokens.Add(accessToken);
				refreshTokens.Add(refreshToken);
				string scope;
				form.TryGetValue("scope", out scope);
				status = 200;
				return new JObject { ["token_type"] = "Bearer", ["access_token"] = accessToken, ["refresh_token"] = refreshToken, ["expires_in"] = 3600, ["scope"] = scope ?? "" }.ToString();
			}
		}

		private string Service(HttpListenerRequest request, string path, string body, out int status, out byte[] content)
		{
			content = null;
			string authorization = request.Headers["Authorization"];
			lock (gate)
			{
				requests.Add(request.HttpMethod + " " + path);
				if (authorization == null || !authorization.StartsWith("Bearer ", StringComparison.Ordinal) || !accessTokens.Contains(authorization.Substring(7)))
				{
					status = 401;
					return Error("InvalidAuthenticationToken", "Access token is empty or not valid.");
				}
				Item item = items.Where(i => path.Contains(i.Id)).OrderByDescending(i => path.LastIndexOf(i.Id, StringComparison.Ordinal)).FirstOrDefault();
				JObject input = body.Trim().StartsWith("{", StringComparison.Ordinal) ? JObject.Parse(body) : new JObject();
				switch (request.HttpMethod)
				{
					case "POST":
						if (item == null && (input["destinationId"] != null || actions.Contains(path.Substring(path.LastIndexOf('/') + 1), StringComparer.OrdinalIgnoreCase) || path.Contains("/messages/") && path.EndsWith("/sendMail", StringComparison.Ordinal)))
						{
							break;
						}
						if (item != null && path.EndsWith("/dismissReminder", StringComparison.Ordinal))
						{
							item.Body["isReminderOn"] = false;
							status = 200;
							return null;
						}
						if (item != null && input["destinationId"] != null)
						{
							item.Body["parentFolderId"] = input["destinationId"];
							status = 201;
							return item.Body.ToString();
						}
						status = 201;
						return AddItem(path.EndsWith("/add", StringComparison.Ordinal) ? path.Substring(0, path.Length - 4) : path, input).Body.ToString();
					case "GET":
						status = 200;
						if (path.EndsWith("/chats/getAllMessages", StringComparison.Ordinal))
						{
							return new JObject { ["value"] = new JArray(items.Where(i => i.Collection != null && i.Collection.Contains("/chats/") && i.Collection.EndsWith("/messages", StringComparison.Ordinal)).Select(i => i.Body.DeepClone())) }.ToString();
						}
						if (item != null && path.EndsWith("/content", StringComparison.Ordinal) && item.Body["@content"] != null)
						{
							content = Convert.FromBase64String((string)item.Body["@content"]);
							return null;
						}
						if (item != null && (path.EndsWith(item.Id, StringComparison.Ordinal) || !items.Any(i => i.Collection == path)))
						{
							return item.Body.ToString();
						}
						if (item == null && !items.Any(i => i.Collection == path) && path.Contains("/") && items.Any(i => i.Collection == path.Substring(0, path.LastIndexOf('/'))))
						{
							break;
						}
						return Page(path, request.QueryString);
					case "PATCH":
						if (item == null)
						{
							break;
						}
						item.Body.Merge(input, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
						item.Body["id"] = item.Id;
						status = 200;
						return item.Body.ToString();
					case "DELETE":
						if (item == null)
						{
							break;
						}
						items.Remove(item);
						status = 204;
						return null;
					default:
						status = 405;
						return Error("MethodNotAllowed", "The method is not supported.");
				}
				status = 404;
				return Error("ErrorItemNotFound", "The specified object was not found in the store.");
			}
		}

		private string Page(string path, System.Collections.Specialized.NameValueCollection query)
		{
			List<Item> all = items.Where(i => i.Collection == path).ToList();
			foreach (string[] order in (query["$orderby"] ?? "").Split(',').Reverse().Select(o => o.Trim().Split(' ')).Where(o => o[0].Length > 0))
			{
				Func<Item, JValue> key = i => i.Body.SelectToken(order[0].Replace('/', '.')) as JValue;
				all = (order.Length > 1 && order[1] == "desc" ? all.OrderByDescending(key) : all.OrderBy(key)).ToList();
			}
			int skip, top;
			if (!int.TryParse(query["$skip"], out skip) || skip < 0)
			{
				skip = 0;
			}
			if (!int.TryParse(query["$top"], out top) || top <= 0)
			{
				top = 100;
			}
			JObject page = new JObject { ["value"] = new JArray(all.Skip(skip).Take(top).Select(i => i.Body.DeepClone())) };
			if (skip + top < all.Count)
			{
				page["@odata.nextLink"] = ServiceUrl + path + "?$top=" + top + "&$skip=" + (skip + top) + (query["$orderby"] != null ? "&$orderby=" + Uri.EscapeDataString(query["$orderby"]) : "");
			}
			if (query["$count"] == "true")
			{
				page["@odata.count"] = all.Count;
			}
			return page.ToString();
		}

		private Item AddItem(string collection, JObject body)
		{
			string id = (string)body["id"] ?? Guid.NewGuid().ToString("N");
			body["id"] = id;
			if (body["createdDateTime"] == null)
			{
				body["createdDateTime"] = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
			}
			Item item = new Item { Id = id, Collection = collection, Body = body };
			items.Add(item);
			return item;
		}

		private static string Error(string code, string message)
		{
			return new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message, ["innerError"] = new JObject { ["request-id"] = Guid.NewGuid().ToString(), ["date"] = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss") } } }.ToString();
		}

		private static string TokenError(string code, string description)
		{
			return new JObject { ["error"] = code, ["error_description"] = description }.ToString();
		}
	}
}
