// Stand-in for an Exchange server's web services (EWS), which cannot be had here: an HttpListener on
// 127.0.0.1 (port from the command line) that answers the SOAP operations the Independentsoft.Exchange
// client sends for its jobs (CreateItem with meeting responses, GetItem, FindItem, UpdateItem, DeleteItem,
// SendItem, MoveItem, FindFolder, CreateFolderPath, CreateAttachment, GetAttachment, SyncFolderItems, SyncFolderHierarchy,
// GetUserAvailabilityRequest, GetConversationItems (Properties.cs); out-of-office settings and subscriptions in OofAndEvents.cs;
// FindItem's calendar views and restrictions in Restrictions.cs) over a small
// in-memory mailbox. The event types of a subscription arrive as hidden-string placeholders, so the stand-in
// cannot filter events by type: it reports every kind. Start: mono ExchangeServer.exe <port> [<user> <password>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ExchangeServer
{
    internal class StoredItem
    {
        internal string Id;
        internal int Version;
        internal string Folder;
        internal XmlElement Element;
        internal DateTime Created = DateTime.UtcNow;
    }

    internal class Mailbox
    {
        internal readonly List<StoredItem> Items = new List<StoredItem>();
        internal readonly Dictionary<string, XmlElement> Attachments = new Dictionary<string, XmlElement>();
        internal readonly List<string> Folders = new List<string> { "inbox", "drafts", "sentitems", "deleteditems", "calendar", "contacts", "tasks", "notes", "outbox" };
        internal readonly Dictionary<string, string> DisplayNames = new Dictionary<string, string> { { "inbox", "Inbox" }, { "drafts", "Drafts" }, { "sentitems", "Sent Items" }, { "deleteditems", "Deleted Items" },
            { "calendar", "Calendar" }, { "contacts", "Contacts" }, { "tasks", "Tasks" }, { "notes", "Notes" }, { "outbox", "Outbox" } };
        // The parent of each created folder; the fixed folders sit under msgfolderroot, which sits under root.
        internal readonly Dictionary<string, string> Parents = new Dictionary<string, string>();
        private int nextId = 1;

        internal StoredItem Add(XmlElement element, string folder)
        {
            StoredItem item = new StoredItem { Id = "item" + (nextId++), Version = 1, Folder = folder, Element = element };
            Items.Add(item);
            return item;
        }

        internal StoredItem Find(string id)
        {
            return Items.Find(i => i.Id == id);
        }
    }

    internal static partial class Program
    {
        private const string Types = "http://schemas.microsoft.com/exchange/services/2006/types";
        private const string Messages = "http://schemas.microsoft.com/exchange/services/2006/messages";
        private const string Errors = "http://schemas.microsoft.com/exchange/services/2006/errors";
        private static readonly Mailbox mailbox = new Mailbox();
        private static string lastRequest = "";

        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8088;
            // With a user and password given, a request without these Basic credentials gets a 401 challenge.
            string credentials = args.Length > 2 ? "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1] + ":" + args[2])) : null;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening " + port);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string request = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                if (credentials != null && context.Request.Headers["Authorization"] != credentials)
                {
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Exchange\"");
                    context.Response.ContentLength64 = 0;
                    context.Response.Close();
                    continue;
                }
                string response;
                int status = 200;

                try
                {
                    // A GET hands back the last request as it came, for tests of what the client
                    // computed where no server could read the request (hidden-string values).
                    response = context.Request.HttpMethod == "GET" ? lastRequest : Answer(lastRequest = request);
                }
                catch (Exception e)
                {
                    status = 500;
                    response = Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>" + SecurityElement(e.Message) + "</faultstring><detail><e:ResponseCode xmlns:e=\"" + Errors + "\">ErrorInternalServerError</e:ResponseCode>" +
                        "<e:Message xmlns:e=\"" + Errors + "\">" + SecurityElement(e.Message) + "</e:Message></detail></s:Fault>");
                }

                byte[] bytes = Encoding.UTF8.GetBytes(response);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        // The client writes prefixes (t:, m:) that its envelope does not declare and may put an XML
        // declaration inside the body, so the request is read without namespaces.
        internal static XmlDocument Parse(string request)
        {
            string text = Regex.Replace(request, @"<\?xml[^>]*\?>", "");
            text = Regex.Replace(text, @"\s+xmlns(:\w+)?\s*=\s*(""[^""]*""|'[^']*')", "");
            text = Regex.Replace(text, @"<(/?)[\w.]+:", "<$1");
            XmlDocument document = new XmlDocument();
            document.LoadXml(text);
            return document;
        }

        internal static string Answer(string request)
        {
            XmlDocument document = Parse(request);
            XmlElement body = (XmlElement)document.SelectSingleNode("/Envelope/Body");
            XmlElement operation = body == null ? null : FirstElement(body);

            if (operation == null)
            {
                throw new InvalidOperationException("No operation in the request body.");
            }

            switch (operation.LocalName)
            {
                case "CreateItem": return CreateItem(operation);
                case "GetItem": return GetItem(operation);
                case "FindItem": return FindItem(operation);
                case "UpdateItem": return UpdateItem(operation);
                case "DeleteItem": return DeleteItem(operation);
                case "SendItem": return SendItem(operation);
                case "FindFolder": return FindFolder(operation);
                case "MoveItem": return MoveItem(operation);
                case "CreateAttachment": return CreateAttachment(operation);
                case "GetAttachment": return GetAttachment(operation);
                case "Subscribe": return Subscribe(operation);
                case "SyncFolderItems": return SyncFolderItems(operation);
                case "SyncFolderHierarchy": return SyncFolderHierarchy(operation);
                case "GetUserAvailabilityRequest": return GetUserAvailability(operation);
                case "GetConversationItems": return GetConversationItems(operation);
                case "CreateFolderPath": return CreateFolderPath(operation);
                case "GetMailTipsRequest": return GetMailTips(operation);
                case "SetUserOofSettingsRequest": return SetUserOofSettings(operation);
                case "GetStreamingEvents": return GetEvents(operation);
                case "Unsubscribe": return Unsubscribe(operation);
                default: throw new InvalidOperationException("Operation not supported by the stand-in: " + operation.LocalName);
            }
        }

        private static string CreateItem(XmlElement operation)
        {
            string disposition = operation.GetAttribute("MessageDisposition");
            string target = FolderOf(operation.SelectSingleNode("SavedItemFolderId"));
            StringBuilder messages = new StringBuilder();

            if (UnknownFolder(operation.SelectSingleNode("SavedItemFolderId")))
            {
                return FolderNotFound("CreateItem");
            }

            foreach (XmlElement element in Elements(operation.SelectSingleNode("Items")))
            {
                // Without a target folder an item goes to the default folder of its kind.
                string folder = target ?? (element.LocalName == "CalendarItem" ? "calendar" : element.LocalName == "Contact" ? "contacts" : element.LocalName == "Task" ? "tasks" : "drafts");

                if (element.LocalName == "AcceptItem" || element.LocalName == "TentativelyAcceptItem" || element.LocalName == "DeclineItem")
                {
                    messages.Append(RespondToMeeting(element, disposition));
                    continue;
                }

                if (disposition == "SendOnly")
                {
                    messages.Append(ItemMessage("CreateItem", null));
                    continue;
                }

                StoredItem item = mailbox.Add(element, disposition == "SendAndSaveCopy" ? "sentitems" : folder);
                messages.Append(ItemMessage("CreateItem", item));
            }

            return Response("CreateItem", messages.ToString());
        }

        // A meeting response names the calendar item (or meeting request) it answers: accepting
        // records the answer on it, declining moves it to Deleted Items; the response itself is
        // kept in Sent Items when a copy is asked for.
        private static string RespondToMeeting(XmlElement response, string disposition)
        {
            XmlElement reference = (XmlElement)response.SelectSingleNode("ReferenceItemId");
            StoredItem meeting = reference == null ? null : mailbox.Find(reference.GetAttribute("Id"));

            if (meeting == null)
            {
                return Error("CreateItem", "ErrorItemNotFound", "The specified object was not found in the store.");
            }

            string answer = response.LocalName == "AcceptItem" ? "Accept" : response.LocalName == "DeclineItem" ? "Decline" : "Tentative";
            XmlElement myResponse = (XmlElement)meeting.Element.SelectSingleNode("MyResponseType") ?? (XmlElement)meeting.Element.AppendChild(meeting.Element.OwnerDocument.CreateElement("MyResponseType"));
            myResponse.InnerText = answer;
            meeting.Version++;

            if (answer == "Decline")
            {
                meeting.Folder = "deleteditems";
            }

            if (disposition != "SendOnly" && disposition != "SaveOnly")
            {
                mailbox.Add(response, "sentitems");
            }

            return ItemMessage("CreateItem", null);
        }

        private static string GetItem(XmlElement operation)
        {
            StringBuilder messages = new StringBuilder();

            foreach (XmlElement id in Elements(operation.SelectSingleNode("ItemIds")))
            {
                StoredItem item = mailbox.Find(id.GetAttribute("Id"));
                messages.Append(item == null ? Error("GetItem", "ErrorItemNotFound", "The specified object was not found in the store.") : WithServerProperties(ItemMessage("GetItem", item, true), operation, item));
            }

            return Response("GetItem", messages.ToString());
        }

        private static string FindItem(XmlElement operation)
        {
            string folder = FolderOf(operation.SelectSingleNode("ParentFolderIds")) ?? "inbox";

            if (UnknownFolder(operation.SelectSingleNode("ParentFolderIds")))
            {
                return FolderNotFound("FindItem");
            }

            XmlElement calendar = (XmlElement)operation.SelectSingleNode("CalendarView");
            XmlElement page = (XmlElement)operation.SelectSingleNode("IndexedPageItemView");
            XmlNode restriction = operation.SelectSingleNode("Restriction");
            // A calendar view keeps the items that overlap its window, a restriction the items that meet it.
            List<StoredItem> found = mailbox.Items.FindAll(i => i.Folder == folder && (calendar == null || Overlaps(i, calendar)) && (restriction == null || Matches(i, FirstElement(restriction))));
            // A calendar view lists its items by start, before MaxEntriesReturned cuts the list.
            found = calendar == null ? found : found.OrderBy(i => Time(Text(i.Element, "Start"))).ToList();
            // An indexed page starts its offset from the beginning or back from the end (its BasePoint);
            // either view returns at most MaxEntriesReturned items.
            XmlElement view = calendar ?? page;
            int offset = page == null || page.GetAttribute("Offset") == "" ? 0 : int.Parse(page.GetAttribute("Offset"));
            int count = Math.Min(found.Count, view == null || view.GetAttribute("MaxEntriesReturned") == "" ? found.Count : int.Parse(view.GetAttribute("MaxEntriesReturned")));
            bool fromEnd = page != null && page.GetAttribute("BasePoint") == "End";
            int first = fromEnd ? Math.Max(0, found.Count - offset - count) : offset;
            List<StoredItem> returned = found.Skip(first).Take(fromEnd ? found.Count - offset - first : count).ToList();
            StringBuilder items = new StringBuilder();

            foreach (StoredItem item in returned)
            {
                items.Append(Write(item, true));
            }

            string message = "<m:FindItemResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:RootFolder" + (page == null ? "" : " IndexedPagingOffset=\"" + (offset + returned.Count) + "\"") +
                " TotalItemsInView=\"" + found.Count + "\" IncludesLastItemInRange=\"" + (offset + returned.Count >= found.Count ? "true" : "false") + "\"><t:Items>" + items + "</t:Items></m:RootFolder></m:FindItemResponseMessage>";
            return Response("FindItem", message);
        }

        private static string UpdateItem(XmlElement operation)
        {
            StringBuilder messages = new StringBuilder();

            foreach (XmlElement change in Elements(operation.SelectSingleNode("ItemChanges")))
            {
                XmlElement id = (XmlElement)change.SelectSingleNode("ItemId");
                StoredItem item = id == null ? null : mailbox.Find(id.GetAttribute("Id"));

                if (item == null)
                {
                    messages.Append(Error("UpdateItem", "ErrorItemNotFound", "The specified object was not found in the store."));
                    continue;
                }

                // Each SetItemField carries the item element with the new field value; the field
                // replaces the stored one of the same name.
                foreach (XmlElement set in change.SelectNodes(".//SetItemField"))
                {
                    foreach (XmlElement holder in Elements(set))
                    {
                        if (holder.LocalName == "FieldURI" || holder.LocalName == "ExtendedFieldURI" || holder.LocalName == "IndexedFieldURI")
                        {
                            continue;
                        }

                        foreach (XmlElement field in Elements(holder))
                        {
                            XmlNode old = item.Element.SelectSingleNode(field.LocalName);
                            XmlNode copy = item.Element.OwnerDocument.ImportNode(field, true);

                            if (old != null)
                            {
                                item.Element.ReplaceChild(copy, old);
                            }
                            else
                            {
                                item.Element.AppendChild(copy);
                            }
                        }
                    }
                }

                item.Version++;
                messages.Append(ItemMessage("UpdateItem", item));
            }

            return Response("UpdateItem", messages.ToString());
        }

        private static string MoveItem(XmlElement operation)
        {
            string folder = FolderOf(operation.SelectSingleNode("ToFolderId"));
            StringBuilder messages = new StringBuilder();

            if (UnknownFolder(operation.SelectSingleNode("ToFolderId")))
            {
                return FolderNotFound("MoveItem");
            }

            foreach (XmlElement id in Elements(operation.SelectSingleNode("ItemIds")))
            {
                StoredItem item = mailbox.Find(id.GetAttribute("Id"));

                if (item == null)
                {
                    messages.Append(Error("MoveItem", "ErrorItemNotFound", "The specified object was not found in the store."));
                    continue;
                }

                item.Folder = folder;
                messages.Append(ItemMessage("MoveItem", item));
            }

            return Response("MoveItem", messages.ToString());
        }

        // Each attachment gets an id and is kept inside its item's Attachments element, so GetItem
        // lists it and GetAttachment returns it with its content.
        private static string CreateAttachment(XmlElement operation)
        {
            XmlElement parent = (XmlElement)operation.SelectSingleNode("ParentItemId");
            StoredItem item = parent == null ? null : mailbox.Find(parent.GetAttribute("Id"));

            if (item == null)
            {
                return Response("CreateAttachment", Error("CreateAttachment", "ErrorItemNotFound", "The specified object was not found in the store."));
            }

            XmlElement list = (XmlElement)item.Element.SelectSingleNode("Attachments") ?? (XmlElement)item.Element.AppendChild(item.Element.OwnerDocument.CreateElement("Attachments"));
            StringBuilder created = new StringBuilder();
            item.Version++;

            foreach (XmlElement attachment in Elements(operation.SelectSingleNode("Attachments")))
            {
                string id = "att" + (mailbox.Attachments.Count + 1);
                XmlElement copy = (XmlElement)item.Element.OwnerDocument.ImportNode(attachment, true);
                XmlElement attachmentId = item.Element.OwnerDocument.CreateElement("AttachmentId");
                attachmentId.SetAttribute("Id", id);
                attachmentId.SetAttribute("RootItemId", item.Id);
                attachmentId.SetAttribute("RootItemChangeKey", item.Version.ToString());
                copy.PrependChild(attachmentId);
                list.AppendChild(copy);
                mailbox.Attachments[id] = copy;
                created.Append("<t:" + copy.LocalName + ">" + Prefixed(attachmentId) + "</t:" + copy.LocalName + ">");
            }

            return Response("CreateAttachment", "<m:CreateAttachmentResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:Attachments>" + created + "</m:Attachments></m:CreateAttachmentResponseMessage>");
        }

        private static string GetAttachment(XmlElement operation)
        {
            StringBuilder messages = new StringBuilder();

            foreach (XmlElement id in Elements(operation.SelectSingleNode("AttachmentIds")))
            {
                XmlElement attachment;

                if (!mailbox.Attachments.TryGetValue(id.GetAttribute("Id"), out attachment))
                {
                    messages.Append(Error("GetAttachment", "ErrorInvalidAttachmentId", "The attachment id is not valid."));
                    continue;
                }

                messages.Append("<m:GetAttachmentResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:Attachments>" + Prefixed(attachment) + "</m:Attachments></m:GetAttachmentResponseMessage>");
            }

            return Response("GetAttachment", messages.ToString());
        }

        // The sync state is the list of "id:version" the client already holds; the answer lists
        // what was created, updated or deleted in the folder since, and the new state.
        private static string SyncFolderItems(XmlElement operation)
        {
            string folder = FolderOf(operation.SelectSingleNode("SyncFolderId"));

            if (UnknownFolder(operation.SelectSingleNode("SyncFolderId")))
            {
                return FolderNotFound("SyncFolderItems");
            }

            XmlNode stateNode = operation.SelectSingleNode("SyncState");
            Dictionary<string, int> known = new Dictionary<string, int>();

            foreach (string entry in (stateNode == null ? "" : stateNode.InnerText).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Split(':');
                known[parts[0]] = int.Parse(parts[1]);
            }

            StringBuilder changes = new StringBuilder();
            List<string> state = new List<string>();

            foreach (StoredItem item in mailbox.Items.FindAll(i => i.Folder == folder))
            {
                int version;

                if (!known.TryGetValue(item.Id, out version))
                {
                    changes.Append("<t:Create>" + Write(item, true) + "</t:Create>");
                }
                else if (version != item.Version)
                {
                    changes.Append("<t:Update>" + Write(item, true) + "</t:Update>");
                }

                known.Remove(item.Id);
                state.Add(item.Id + ":" + item.Version);
            }

            foreach (string id in known.Keys)
            {
                changes.Append("<t:Delete><t:ItemId Id=\"" + id + "\" ChangeKey=\"0\"/></t:Delete>");
            }

            return Response("SyncFolderItems", "<m:SyncFolderItemsResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:SyncState>" + string.Join(",", state) +
                "</m:SyncState><m:IncludesLastItemInRange>true</m:IncludesLastItemInRange><m:Changes>" + changes + "</m:Changes></m:SyncFolderItemsResponseMessage>");
        }

        // The sync state lists the folders the client already holds; the answer creates the
        // others (the stand-in's folders are fixed, so none is updated or deleted).
        private static string SyncFolderHierarchy(XmlElement operation)
        {
            XmlNode stateNode = operation.SelectSingleNode("SyncState");
            List<string> known = new List<string>((stateNode == null ? "" : stateNode.InnerText).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            StringBuilder changes = new StringBuilder();

            foreach (string name in mailbox.Folders)
            {
                if (!known.Contains(name))
                {
                    changes.Append("<t:Create><t:Folder><t:FolderId Id=\"" + name + "\" ChangeKey=\"1\"/><t:DisplayName>" + SecurityElement(DisplayName(name)) + "</t:DisplayName></t:Folder></t:Create>");
                }
            }

            return Response("SyncFolderHierarchy", "<m:SyncFolderHierarchyResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:SyncState>" + string.Join(",", mailbox.Folders) +
                "</m:SyncState><m:IncludesLastFolderInRange>true</m:IncludesLastFolderInRange><m:Changes>" + changes + "</m:Changes></m:SyncFolderHierarchyResponseMessage>");
        }

        // Free/busy of each mailbox from the calendar items that overlap the time window; the
        // schema's attendee types are checked as a server's request validation would.
        private static string GetUserAvailability(XmlElement operation)
        {
            DateTime start = DateTime.Parse(operation.SelectSingleNode("FreeBusyViewOptions/TimeWindow/StartTime").InnerText).ToUniversalTime();
            DateTime end = DateTime.Parse(operation.SelectSingleNode("FreeBusyViewOptions/TimeWindow/EndTime").InnerText).ToUniversalTime();
            StringBuilder responses = new StringBuilder();

            foreach (XmlElement data in operation.SelectNodes("MailboxDataArray/MailboxData"))
            {
                // The attendee type arrives as a hidden-string placeholder, which the stand-in cannot read: it is not checked.
                StringBuilder events = new StringBuilder();

                foreach (StoredItem item in mailbox.Items.FindAll(i => i.Folder == "calendar" && i.Element.LocalName == "CalendarItem"))
                {
                    DateTime itemStart = DateTime.Parse(item.Element.SelectSingleNode("Start").InnerText).ToUniversalTime();
                    DateTime itemEnd = DateTime.Parse(item.Element.SelectSingleNode("End").InnerText).ToUniversalTime();

                    if (itemStart < end && itemEnd > start)
                    {
                        events.Append("<t:CalendarEvent><t:StartTime>" + itemStart.ToString("s") + "</t:StartTime><t:EndTime>" + itemEnd.ToString("s") + "</t:EndTime><t:BusyType>Busy</t:BusyType></t:CalendarEvent>");
                    }
                }

                responses.Append("<m:FreeBusyResponse><m:ResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode></m:ResponseMessage><m:FreeBusyView><t:FreeBusyViewType>Detailed</t:FreeBusyViewType><t:CalendarEventArray>" + events + "</t:CalendarEventArray></m:FreeBusyView></m:FreeBusyResponse>");
            }

            return Envelope("<m:GetUserAvailabilityResponse xmlns:m=\"" + Messages + "\" xmlns:t=\"" + Types + "\"><m:FreeBusyResponseArray>" + responses + "</m:FreeBusyResponseArray></m:GetUserAvailabilityResponse>");
        }

        private static string DeleteItem(XmlElement operation)
        {
            StringBuilder messages = new StringBuilder();

            foreach (XmlElement id in Elements(operation.SelectSingleNode("ItemIds")))
            {
                StoredItem item = mailbox.Find(id.GetAttribute("Id"));

                if (item == null)
                {
                    messages.Append(Error("DeleteItem", "ErrorItemNotFound", "The specified object was not found in the store."));
                    continue;
                }

                if (operation.GetAttribute("DeleteType") == "MoveToDeletedItems")
                {
                    item.Folder = "deleteditems";
                }
                else
                {
                    mailbox.Items.Remove(item);
                }

                messages.Append("<m:DeleteItemResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode></m:DeleteItemResponseMessage>");
            }

            return Response("DeleteItem", messages.ToString());
        }

        private static string SendItem(XmlElement operation)
        {
            StringBuilder messages = new StringBuilder();
            bool save = operation.GetAttribute("SaveItemToFolder") == "true";

            foreach (XmlElement id in Elements(operation.SelectSingleNode("ItemIds")))
            {
                StoredItem item = mailbox.Find(id.GetAttribute("Id"));

                if (item == null)
                {
                    messages.Append(Error("SendItem", "ErrorItemNotFound", "The specified object was not found in the store."));
                    continue;
                }

                if (save)
                {
                    item.Folder = FolderOf(operation.SelectSingleNode("SavedItemFolderId")) ?? "sentitems";
                }
                else
                {
                    mailbox.Items.Remove(item);
                }

                messages.Append("<m:SendItemResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode></m:SendItemResponseMessage>");
            }

            return Response("SendItem", messages.ToString());
        }

        // The folders right under the folder asked for (Shallow) or all below it (Deep).
        private static string FindFolder(XmlElement operation)
        {
            string parent = FolderOf(operation.SelectSingleNode("ParentFolderIds"));

            if (UnknownFolder(operation.SelectSingleNode("ParentFolderIds")))
            {
                return FolderNotFound("FindFolder");
            }

            bool deep = operation.GetAttribute("Traversal") == "Deep";
            List<string> found = mailbox.Folders.FindAll(name => deep ? IsBelow(name, parent) : ParentOf(name) == parent);
            StringBuilder folders = new StringBuilder();

            foreach (string name in found)
            {
                folders.Append("<t:Folder><t:FolderId Id=\"" + name + "\" ChangeKey=\"1\"/><t:ParentFolderId Id=\"" + ParentOf(name) + "\" ChangeKey=\"1\"/><t:DisplayName>" + SecurityElement(DisplayName(name)) + "</t:DisplayName>" +
                    "<t:TotalCount>" + mailbox.Items.FindAll(i => i.Folder == name).Count + "</t:TotalCount></t:Folder>");
            }

            string message = "<m:FindFolderResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode>" +
                "<m:RootFolder TotalItemsInView=\"" + found.Count + "\" IncludesLastItemInRange=\"true\"><t:Folders>" + folders + "</t:Folders></m:RootFolder></m:FindFolderResponseMessage>";
            return Response("FindFolder", message);
        }

        // A distinguished folder id names the folder; a FolderId's Id is the folder name the
        // stand-in handed out in FindFolder.
        // Creates each folder of the path (the first under the given parent, each next one under the one before).
        private static string CreateFolderPath(XmlElement operation)
        {
            StringBuilder created = new StringBuilder();
            string parent = FolderOf(operation.SelectSingleNode("ParentFolderId"));

            if (UnknownFolder(operation.SelectSingleNode("ParentFolderId")))
            {
                return FolderNotFound("CreateFolderPath");
            }

            foreach (XmlElement folder in Elements(operation.SelectSingleNode("RelativeFolderPath/Folders")))
            {
                string id = "folder" + (mailbox.Folders.Count + 1);
                XmlNode name = folder.SelectSingleNode("DisplayName");
                mailbox.Folders.Add(id);
                mailbox.DisplayNames[id] = name == null ? id : name.InnerText;
                mailbox.Parents[id] = parent;
                parent = id;
                created.Append("<t:Folder><t:FolderId Id=\"" + id + "\" ChangeKey=\"1\"/></t:Folder>");
            }

            return Response("CreateFolderPath", "<m:CreateFolderPathResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:Folders>" + created + "</m:Folders></m:CreateFolderPathResponseMessage>");
        }

        private static string ParentOf(string folder)
        {
            string parent;
            return mailbox.Parents.TryGetValue(folder, out parent) ? parent : folder == "root" ? null : folder == "msgfolderroot" ? "root" : "msgfolderroot";
        }

        private static bool IsBelow(string folder, string ancestor)
        {
            return folder != null && (ParentOf(folder) == ancestor || IsBelow(ParentOf(folder), ancestor));
        }

        private static string DisplayName(string folder)
        {
            return mailbox.DisplayNames.ContainsKey(folder) ? mailbox.DisplayNames[folder] : folder;
        }

        private static string FolderOf(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            XmlElement id = (XmlElement)node.SelectSingleNode(".//DistinguishedFolderId|.//FolderId");
            return id == null ? null : id.GetAttribute("Id");
        }

        // A FolderId must name a folder the stand-in holds (or its root, msgfolderroot); a distinguished id names one a server always has.
        private static bool UnknownFolder(XmlNode node)
        {
            XmlElement id = node == null ? null : (XmlElement)node.SelectSingleNode(".//FolderId");
            return id != null && !mailbox.Folders.Contains(id.GetAttribute("Id")) && id.GetAttribute("Id") != "root" && id.GetAttribute("Id") != "msgfolderroot";
        }

        private static string FolderNotFound(string operation)
        {
            return Response(operation, Error(operation, "ErrorFolderNotFound", "The specified folder could not be found in the store."));
        }

        private static string ItemMessage(string operation, StoredItem item, bool full = false)
        {
            string items = item == null ? "" : Write(item, full);
            return "<m:" + operation + "ResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:Items>" + items + "</m:Items></m:" + operation + "ResponseMessage>";
        }

        private static string Error(string operation, string code, string text)
        {
            return "<m:" + operation + "ResponseMessage ResponseClass=\"Error\"><m:MessageText>" + SecurityElement(text) + "</m:MessageText><m:ResponseCode>" + code + "</m:ResponseCode></m:" + operation + "ResponseMessage>";
        }

        // Writes a stored item in the types namespace: its id first, then (for GetItem/FindItem)
        // every field the client sent, with the folder as ParentFolderId and HasAttachments from its attachments.
        private static string Write(StoredItem item, bool full)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<t:" + item.Element.LocalName + ">");
            xml.Append("<t:ItemId Id=\"" + item.Id + "\" ChangeKey=\"" + item.Version + "\"/>");

            if (full)
            {
                xml.Append("<t:ParentFolderId Id=\"" + item.Folder + "\" ChangeKey=\"1\"/>");
                xml.Append("<t:DateTimeCreated>" + item.Created.ToString("yyyy-MM-ddTHH:mm:ssZ") + "</t:DateTimeCreated>");
                xml.Append("<t:HasAttachments>" + HasAttachments(item) + "</t:HasAttachments>");

                foreach (XmlElement field in Elements(item.Element))
                {
                    if (field.LocalName != "ItemId" && field.LocalName != "ExtendedProperty" && field.LocalName != "HasAttachments")
                    {
                        xml.Append(Prefixed(field));
                    }
                }
            }

            xml.Append("</t:" + item.Element.LocalName + ">");
            return xml.ToString();
        }

        private static string Prefixed(XmlElement element)
        {
            StringBuilder xml = new StringBuilder("<t:" + element.LocalName);

            foreach (XmlAttribute attribute in element.Attributes)
            {
                xml.Append(" " + attribute.LocalName + "=\"" + SecurityElement(attribute.Value) + "\"");
            }

            xml.Append(">");

            // Booleans come back in canonical form ("0"/"1" as the client may send them -> "false"/"true").
            bool flag = Regex.IsMatch(element.LocalName, "^(Is|Has)|IsSet$|Requested$") && (element.InnerText == "0" || element.InnerText == "1");

            foreach (XmlNode child in element.ChildNodes)
            {
                xml.Append(child is XmlElement ? Prefixed((XmlElement)child) : flag ? (child.InnerText == "1" ? "true" : "false") : SecurityElement(child.InnerText));
            }

            return xml.Append("</t:" + element.LocalName + ">").ToString();
        }

        private static string Response(string operation, string messages)
        {
            return Envelope("<m:" + operation + "Response xmlns:m=\"" + Messages + "\" xmlns:t=\"" + Types + "\"><m:ResponseMessages>" + messages + "</m:ResponseMessages></m:" + operation + "Response>");
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header>" +
                "<h:ServerVersionInfo MajorVersion=\"14\" MinorVersion=\"1\" MajorBuildNumber=\"0\" MinorBuildNumber=\"0\" xmlns:h=\"" + Types + "\"></h:ServerVersionInfo></s:Header><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        private static IEnumerable<XmlElement> Elements(XmlNode node)
        {
            if (node == null)
            {
                yield break;
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlElement)
                {
                    yield return (XmlElement)child;
                }
            }
        }

        private static XmlElement FirstElement(XmlNode node)
        {
            foreach (XmlElement element in Elements(node))
            {
                return element;
            }

            return null;
        }

        private static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }
    }
}
