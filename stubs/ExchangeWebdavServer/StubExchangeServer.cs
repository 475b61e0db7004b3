// Stand-in for an Exchange WebDAV server (the real one cannot be had). It listens with HttpListener on
// 127.0.0.1 and keeps one mailbox in memory: folders, items and their properties, item content and locks.
// It answers SEARCH (with the query's SQL), PROPFIND, PROPPATCH, MKCOL, GET, PUT, DELETE, MOVE, COPY, LOCK and
// UNLOCK as RFC 4918 describes them; anything else gets 501. Its own code, written from the client's requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace ExchangeWebdavServer
{
    public sealed class StubExchangeServer : IDisposable
    {
        private static readonly XNamespace Dav = "DAV:";
        private const string HttpMail = "urn:schemas:httpmail:";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Node> nodes = new Dictionary<string, Node>(StringComparer.Ordinal);
        private readonly object sync = new object();
        private Thread thread;

        public StubExchangeServer(int port)
        {
            Port = port;
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");

            AddNode("/", true);
            AddNode("/exchange", true);
            Node mailbox = AddNode("/exchange/user", true);

            string[][] folders =
            {
                new[] { "inbox", "Inbox" }, new[] { "drafts", "Drafts" }, new[] { "sentitems", "Sent Items" },
                new[] { "deleteditems", "Deleted Items" }, new[] { "outbox", "Outbox" }, new[] { "calendar", "Calendar" },
                new[] { "contacts", "Contacts" }, new[] { "tasks", "Tasks" }, new[] { "notes", "Notes" },
                new[] { "journal", "Journal" }, new[] { "sendmsg", "##DavMailSubmissionURI##" },
            };

            foreach (string[] folder in folders)
            {
                AddNode(PathOf("/exchange/user/" + folder[1]), true);
                mailbox.Props[HttpMail + folder[0]] = new Prop(HttpMail, folder[0], Escape(MailboxUrl + "/" + Uri.EscapeDataString(folder[1])));
            }

            mailbox.Props[HttpMail + "msgfolderroot"] = new Prop(HttpMail, "msgfolderroot", Escape(MailboxUrl + "/"));
        }

        public int Port { get; private set; }

        public string BaseUrl { get; private set; }

        public string MailboxUrl
        {
            get { return BaseUrl + "/exchange/user"; }
        }

        /// <summary>Method and path of every request received, in order.</summary>
        public List<string> Requests { get; } = new List<string>();

        public void Start()
        {
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "ExchangeWebdavServer" };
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

        /// <summary>True when the store holds a resource at this URL or path.</summary>
        public bool Exists(string url)
        {
            lock (sync)
            {
                return nodes.ContainsKey(PathOf(url));
            }
        }

        private void Loop()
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
                MemoryStream raw = new MemoryStream();
                request.InputStream.CopyTo(raw);
                raw.Position = 0;

                using (StreamReader reader = new StreamReader(raw, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                string path = PathOf(request.RawUrl);
                Reply reply;

                lock (sync)
                {
                    Requests.Add(request.HttpMethod + " " + path);
                    reply = Dispatch(request, path, body, raw.ToArray());
                }

                response.StatusCode = reply.Status;

                foreach (KeyValuePair<string, string> header in reply.Headers)
                {
                    response.AddHeader(header.Key, header.Value);
                }

                if (reply.Body != null)
                {
                    response.ContentType = reply.ContentType;
                    response.ContentLength64 = reply.Body.Length;
                    response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                }
            }
            catch (Exception e)
            {
                try
                {
                    response.StatusCode = e is System.Xml.XmlException || e is FormatException ? 400 : 500;
                }
                catch (Exception)
                {
                    // The client has gone; nothing is left to answer.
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

        private Reply Dispatch(HttpListenerRequest request, string path, string body, byte[] bytes)
        {
            switch (request.HttpMethod)
            {
                case "PROPFIND": return PropFind(path, request.Headers["Depth"], body);
                case "PROPPATCH": return PropPatch(request, path, body);
                case "SEARCH": return Search(body);
                case "MKCOL": return MkCol(request, path, body);
                case "GET": return Get(path);
                case "PUT": return Put(request, path, bytes);
                case "DELETE": return Delete(request, path);
                case "MOVE": return CopyOrMove(request, path, true);
                case "COPY": return CopyOrMove(request, path, false);
                case "LOCK": return Lock(request, path, body);
                case "UNLOCK": return Unlock(request, path);
                default: return new Reply(501);
            }
        }

        private Reply PropFind(string path, string depth, string body)
        {
            Node node;

            if (!nodes.TryGetValue(path, out node))
            {
                return new Reply(404);
            }

            List<XName> names = null;
            bool namesOnly = false;

            if (body.Trim().Length > 0)
            {
                XElement propfind = XElement.Parse(body);
                XElement prop = propfind.Element(Dav + "prop");
                namesOnly = propfind.Element(Dav + "propname") != null;

                if (prop != null)
                {
                    names = prop.Elements().Select(e => e.Name).ToList();
                }
            }

            IEnumerable<Node> scope;

            if (depth == "0")
            {
                scope = new[] { node };
            }
            else if (depth == "1" || depth == "1,noroot")
            {
                scope = (depth == "1" ? new[] { node } : new Node[0]).Concat(Children(path, false));
            }
            else
            {
                scope = new[] { node }.Concat(Children(path, true));
            }

            XElement multistatus = new XElement(Dav + "multistatus", new XAttribute(XNamespace.Xmlns + "D", "DAV:"));

            foreach (Node item in scope)
            {
                multistatus.Add(ResponseFor(item, names, namesOnly, true));
            }

            return Xml(207, multistatus);
        }

        private Reply PropPatch(HttpListenerRequest request, string path, string body)
        {
            Node node;

            if (!nodes.TryGetValue(path, out node))
            {
                // Exchange creates an item when its properties are first set at a new address.
                if (!IsFolder(ParentOf(path)))
                {
                    return new Reply(409);
                }

                node = AddNode(path, false);
            }
            else if (!CanWrite(request, path))
            {
                return new Reply(423);
            }

            XElement update = XElement.Parse(body);
            XElement done = new XElement(Dav + "prop");

            foreach (XElement action in update.Elements())
            {
                XElement prop = action.Element(Dav + "prop");

                if (prop == null)
                {
                    continue;
                }

                foreach (XElement property in prop.Elements())
                {
                    string key = property.Name.NamespaceName + property.Name.LocalName;

                    if (action.Name == Dav + "set")
                    {
                        node.Props[key] = new Prop(property.Name.NamespaceName, property.Name.LocalName, InnerXml(property));
                    }
                    else if (action.Name == Dav + "remove")
                    {
                        node.Props.Remove(key);
                    }

                    done.Add(new XElement(property.Name));
                }
            }

            node.Modified = DateTime.UtcNow;

            XElement multistatus = new XElement(Dav + "multistatus", new XAttribute(XNamespace.Xmlns + "D", "DAV:"),
                new XElement(Dav + "response",
                    new XElement(Dav + "href", UrlOf(path)),
                    new XElement(Dav + "propstat", done, new XElement(Dav + "status", "HTTP/1.1 200 OK"))));

            return Xml(207, multistatus);
        }

        private Reply Search(string body)
        {
            XElement searchRequest = XElement.Parse(body);

            // The query is the text of the element that holds a SELECT statement (sql, as this
            // client writes it).
            XElement holder = searchRequest.Descendants().FirstOrDefault(e => !e.HasElements && e.Value.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase));

            if (holder == null)
            {
                return new Reply(400);
            }

            SqlQuery query;

            try
            {
                query = SqlQuery.Parse(holder.Value);
            }
            catch (FormatException)
            {
                return new Reply(400);
            }

            string folder = PathOf(query.From);

            if (!nodes.ContainsKey(folder))
            {
                return new Reply(404);
            }

            List<Node> rows = Children(folder, query.Deep).Where(n => query.Matches(key => ValueOf(n, key))).ToList();

            foreach (KeyValuePair<string, bool> order in query.OrderBy.AsEnumerable().Reverse())
            {
                rows = (order.Value
                    ? rows.OrderBy(n => ValueOf(n, order.Key), SqlQuery.ValueComparer)
                    : rows.OrderByDescending(n => ValueOf(n, order.Key), SqlQuery.ValueComparer)).ToList();
            }

            XElement multistatus = new XElement(Dav + "multistatus", new XAttribute(XNamespace.Xmlns + "D", "DAV:"));

            foreach (Node row in rows)
            {
                List<XName> names = query.Columns == null ? null : query.Columns.Select(c => SplitName(c)).ToList();
                multistatus.Add(ResponseFor(row, names, false, false));
            }

            return Xml(207, multistatus);
        }

        private Reply MkCol(HttpListenerRequest request, string path, string body)
        {
            if (nodes.ContainsKey(path))
            {
                return new Reply(405);
            }

            if (!IsFolder(ParentOf(path)))
            {
                return new Reply(409);
            }

            AddNode(path, true);

            if (body.Trim().StartsWith("<"))
            {
                PropPatch(request, path, body);
            }

            return new Reply(201);
        }

        private Reply Get(string path)
        {
            Node node;

            if (!nodes.TryGetValue(path, out node))
            {
                return new Reply(404);
            }

            byte[] content = node.Content;

            if (content == null)
            {
                // An item made from properties only is returned as a message built from them.
                string text = "Subject: " + Text(ValueOf(node, HttpMail + "subject")) + "\r\n\r\n" + Text(ValueOf(node, HttpMail + "textdescription"));
                content = Encoding.UTF8.GetBytes(text);
            }

            return new Reply(200) { Body = content, ContentType = node.Content == null ? "message/rfc822" : "application/octet-stream" };
        }

        private Reply Put(HttpListenerRequest request, string path, byte[] body)
        {
            if (!IsFolder(ParentOf(path)))
            {
                return new Reply(409);
            }

            if (!CanWrite(request, path))
            {
                return new Reply(423);
            }

            Node node;
            bool created = !nodes.TryGetValue(path, out node);

            if (created)
            {
                node = AddNode(path, false);
            }
            else if (node.IsFolder)
            {
                return new Reply(405);
            }

            node.Content = body;
            node.Modified = DateTime.UtcNow;

            return new Reply(created ? 201 : 204);
        }

        private Reply Delete(HttpListenerRequest request, string path)
        {
            if (!nodes.ContainsKey(path))
            {
                return new Reply(404);
            }

            if (!CanWrite(request, path))
            {
                return new Reply(423);
            }

            foreach (string key in nodes.Keys.Where(k => k == path || k.StartsWith(path + "/")).ToList())
            {
                nodes.Remove(key);
            }

            return new Reply(204);
        }

        private Reply CopyOrMove(HttpListenerRequest request, string path, bool move)
        {
            string destination = request.Headers["Destination"];

            if (destination == null)
            {
                return new Reply(400);
            }

            if (!nodes.ContainsKey(path))
            {
                return new Reply(404);
            }

            string target = PathOf(destination);
            bool exists = nodes.ContainsKey(target);

            if (exists && request.Headers["Overwrite"] == "F")
            {
                return new Reply(412);
            }

            if (!IsFolder(ParentOf(target)))
            {
                return new Reply(409);
            }

            if (move && !CanWrite(request, path))
            {
                return new Reply(423);
            }

            foreach (string key in nodes.Keys.Where(k => k == target || k.StartsWith(target + "/")).ToList())
            {
                nodes.Remove(key);
            }

            foreach (string key in nodes.Keys.Where(k => k == path || k.StartsWith(path + "/")).ToList())
            {
                Node copy = nodes[key].Clone(target + key.Substring(path.Length));
                nodes[copy.Path] = copy;

                if (move)
                {
                    nodes.Remove(key);
                }
            }

            return new Reply(exists ? 204 : 201);
        }

        private Reply Lock(HttpListenerRequest request, string path, string body)
        {
            Node node;

            if (!nodes.TryGetValue(path, out node))
            {
                return new Reply(404);
            }

            string timeout = request.Headers["Timeout"] ?? "Infinite";

            if (body.Trim().Length == 0)
            {
                // A refresh names its lock in the If header.
                if (node.Lock == null || !HasToken(request, node.Lock.Token))
                {
                    return new Reply(412);
                }

                node.Lock.Timeout = timeout;
            }
            else
            {
                if (node.Lock != null)
                {
                    return new Reply(423);
                }

                XElement lockInfo = XElement.Parse(body);
                XElement scope = lockInfo.Element(Dav + "lockscope");
                XElement owner = lockInfo.Element(Dav + "owner");

                node.Lock = new LockState
                {
                    Token = "opaquelocktoken:" + Guid.NewGuid(),
                    Shared = scope != null && scope.Element(Dav + "shared") != null,
                    Owner = owner == null ? "" : owner.Value,
                    Depth = request.Headers["Depth"] ?? "Infinity",
                    Timeout = timeout,
                };
            }

            XElement prop = new XElement(Dav + "prop", new XAttribute(XNamespace.Xmlns + "D", "DAV:"), new XElement(Dav + "lockdiscovery", ActiveLock(node.Lock)));
            Reply reply = Xml(200, prop);
            reply.Headers["Lock-Token"] = "<" + node.Lock.Token + ">";

            return reply;
        }

        private Reply Unlock(HttpListenerRequest request, string path)
        {
            Node node;

            if (!nodes.TryGetValue(path, out node))
            {
                return new Reply(404);
            }

            string token = (request.Headers["Lock-Token"] ?? "").Trim().TrimStart('<').TrimEnd('>');

            if (node.Lock == null || node.Lock.Token != token)
            {
                return new Reply(409);
            }

            node.Lock = null;

            return new Reply(204);
        }

        private XElement ResponseFor(Node node, List<XName> names, bool namesOnly, bool reportMissing)
        {
            Dictionary<string, XElement> all = AllProps(node);
            XElement found = new XElement(Dav + "prop");
            XElement missing = new XElement(Dav + "prop");

            if (names == null)
            {
                foreach (XElement value in all.Values)
                {
                    found.Add(namesOnly ? new XElement(value.Name) : value);
                }
            }
            else
            {
                foreach (XName name in names)
                {
                    XElement value;

                    if (all.TryGetValue(name.NamespaceName + name.LocalName, out value))
                    {
                        found.Add(value);
                    }
                    else
                    {
                        missing.Add(new XElement(name));
                    }
                }
            }

            XElement response = new XElement(Dav + "response", new XElement(Dav + "href", UrlOf(node.Path)));
            response.Add(new XElement(Dav + "propstat", found, new XElement(Dav + "status", "HTTP/1.1 200 OK")));

            if (reportMissing && missing.HasElements)
            {
                response.Add(new XElement(Dav + "propstat", missing, new XElement(Dav + "status", "HTTP/1.1 404 Not Found")));
            }

            return response;
        }

        /// <summary>The live DAV: properties of a resource, then its stored ones (which win).</summary>
        private Dictionary<string, XElement> AllProps(Node node)
        {
            Dictionary<string, XElement> all = new Dictionary<string, XElement>();
            string name = node.Path == "/" ? "" : Uri.UnescapeDataString(node.Path.Substring(node.Path.LastIndexOf('/') + 1));

            all["DAV:displayname"] = new XElement(Dav + "displayname", name);
            all["DAV:iscollection"] = new XElement(Dav + "iscollection", node.IsFolder ? "1" : "0");
            all["DAV:isfolder"] = new XElement(Dav + "isfolder", node.IsFolder ? "1" : "0");
            all["DAV:ishidden"] = new XElement(Dav + "ishidden", "0");
            all["DAV:resourcetype"] = new XElement(Dav + "resourcetype", node.IsFolder ? new XElement(Dav + "collection") : null);
            all["DAV:getcontentlength"] = new XElement(Dav + "getcontentlength", node.Content == null ? 0 : node.Content.Length);
            all["DAV:creationdate"] = new XElement(Dav + "creationdate", node.Created.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture));
            all["DAV:getlastmodified"] = new XElement(Dav + "getlastmodified", node.Modified.ToString("r", CultureInfo.InvariantCulture));
            all["DAV:supportedlock"] = new XElement(Dav + "supportedlock",
                new XElement(Dav + "lockentry", new XElement(Dav + "lockscope", new XElement(Dav + "exclusive")), new XElement(Dav + "locktype", new XElement(Dav + "write"))),
                new XElement(Dav + "lockentry", new XElement(Dav + "lockscope", new XElement(Dav + "shared")), new XElement(Dav + "locktype", new XElement(Dav + "write"))));
            all["DAV:lockdiscovery"] = new XElement(Dav + "lockdiscovery", node.Lock == null ? null : ActiveLock(node.Lock));

            foreach (Prop prop in node.Props.Values)
            {
                XNamespace ns = prop.Namespace;
                all[prop.Namespace + prop.Name] = XElement.Parse("<x>" + prop.InnerXml + "</x>").Nodes().Any()
                    ? new XElement(ns + prop.Name, XElement.Parse("<x>" + prop.InnerXml + "</x>").Nodes())
                    : new XElement(ns + prop.Name);
            }

            return all;
        }

        private static XElement ActiveLock(LockState state)
        {
            return new XElement(Dav + "activelock",
                new XElement(Dav + "locktype", new XElement(Dav + "write")),
                new XElement(Dav + "lockscope", new XElement(Dav + (state.Shared ? "shared" : "exclusive"))),
                new XElement(Dav + "depth", state.Depth),
                new XElement(Dav + "owner", state.Owner),
                new XElement(Dav + "timeout", state.Timeout),
                new XElement(Dav + "locktoken", new XElement(Dav + "href", state.Token)));
        }

        private bool CanWrite(HttpListenerRequest request, string path)
        {
            Node node;

            return !nodes.TryGetValue(path, out node) || node.Lock == null || HasToken(request, node.Lock.Token);
        }

        private static bool HasToken(HttpListenerRequest request, string token)
        {
            string header = request.Headers["If"];

            return header != null && header.Contains("<" + token + ">");
        }

        private IEnumerable<Node> Children(string path, bool deep)
        {
            string prefix = path == "/" ? "/" : path + "/";

            return nodes.Values
                .Where(n => n.Path != path && n.Path.StartsWith(prefix) && (deep || n.Path.IndexOf('/', prefix.Length) < 0))
                .OrderBy(n => n.Path, StringComparer.Ordinal)
                .ToList();
        }

        private string ValueOf(Node node, string key)
        {
            XElement value;

            return AllProps(node).TryGetValue(key, out value) ? value.Value : null;
        }

        private Node AddNode(string path, bool folder)
        {
            Node node = new Node { Path = path, IsFolder = folder, Created = DateTime.UtcNow, Modified = DateTime.UtcNow };
            nodes[path] = node;

            return node;
        }

        private bool IsFolder(string path)
        {
            Node node;

            return nodes.TryGetValue(path, out node) && node.IsFolder;
        }

        private string UrlOf(string path)
        {
            return BaseUrl + path + (IsFolder(path) && path != "/" ? "/" : "");
        }

        private static string InnerXml(XElement element)
        {
            return string.Concat(element.Nodes().Select(n => n.ToString(SaveOptions.DisableFormatting)));
        }

        private static string Escape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private static string Text(string value)
        {
            return value ?? "";
        }

        /// <summary>The store key of a URL or path: escaped once, no trailing slash.</summary>
        private static string PathOf(string url)
        {
            string path = url;

            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                path = new Uri(url).AbsolutePath;
            }

            path = Uri.EscapeDataString(Uri.UnescapeDataString(path)).Replace("%2F", "/");

            if (path.Length > 1)
            {
                path = path.TrimEnd('/');
            }

            return path.Length == 0 ? "/" : path;
        }

        private static string ParentOf(string path)
        {
            int slash = path.LastIndexOf('/');

            return slash <= 0 ? "/" : path.Substring(0, slash);
        }

        /// <summary>Splits a full property name ("urn:schemas:httpmail:subject") after its last ':', '/' or '#'.</summary>
        internal static XName SplitName(string fullName)
        {
            int cut = fullName.LastIndexOfAny(new[] { ':', '/', '#' }) + 1;

            return XName.Get(fullName.Substring(cut), fullName.Substring(0, cut));
        }

        private static Reply Xml(int status, XElement root)
        {
            Reply reply = new Reply(status);
            reply.Body = Encoding.UTF8.GetBytes(new XDocument(new XDeclaration("1.0", "utf-8", null), root).Declaration + root.ToString(SaveOptions.DisableFormatting));
            reply.ContentType = "text/xml; charset=\"utf-8\"";

            return reply;
        }

        private sealed class Reply
        {
            public Reply(int status)
            {
                Status = status;
            }

            public int Status;
            public byte[] Body;
            public string ContentType;
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
        }

        private sealed class Prop
        {
            public Prop(string ns, string name, string innerXml)
            {
                Namespace = ns;
                Name = name;
                InnerXml = innerXml;
            }

            public string Namespace;
            public string Name;
            public string InnerXml;
        }

        private sealed class LockState
        {
            public string Token;
            public bool Shared;
            public string Owner;
            public string Depth;
            public string Timeout;
        }

        private sealed class Node
        {
            public string Path;
            public bool IsFolder;
            public byte[] Content;
            public DateTime Created;
            public DateTime Modified;
            public LockState Lock;
            public Dictionary<string, Prop> Props = new Dictionary<string, Prop>();

            public Node Clone(string path)
            {
                return new Node { Path = path, IsFolder = IsFolder, Content = Content, Created = Created, Modified = DateTime.UtcNow, Props = new Dictionary<string, Prop>(Props) };
            }
        }
    }
}
