// Stand-in for an Exchange server's web services (EWS), continued: out-of-office settings kept per mailbox
// (SetUserOofSettings, and GetMailTips asking for OutOfOffice) and subscriptions (Subscribe for pull, push
// and streaming; GetEvents as the client sends it, for pull; Unsubscribe). The event types of a subscription arrive as hidden-string
// placeholders, so the stand-in cannot tell them apart and cannot filter by event type: a subscription
// gets every event (created, modified, moved, deleted, new mail) in its folders.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ExchangeServer
{
    internal static partial class Program
    {
        private const string Httpmail = "urn:schemas:httpmail:";
        private static readonly Dictionary<string, XmlElement> oofSettings = new Dictionary<string, XmlElement>();
        // Subscription id -> its folders (null: all folders).
        private static readonly Dictionary<string, List<string>> subscriptions = new Dictionary<string, List<string>>();
        private static int subscriptionCount;
        // Watermark -> the mailbox as it was then (item id -> folder and version).
        private static readonly Dictionary<string, Dictionary<string, KeyValuePair<string, int>>> watermarks = new Dictionary<string, Dictionary<string, KeyValuePair<string, int>>>();

        // The address comes as the fields of an EmailAddress inside SendingAs; without one there is
        // no mailbox to answer for. A mailbox never set has its out-of-office disabled.
        private static string GetMailTips(XmlElement operation)
        {
            XmlNode requested = operation.SelectSingleNode("MailTipsRequested");
            XmlNode address = operation.SelectSingleNode("SendingAs/EmailAddress");

            if (requested == null || requested.InnerText != "OutOfOffice")
            {
                throw new InvalidOperationException("Mail tips other than OutOfOffice are not supported by the stand-in.");
            }

            if (address == null)
            {
                return OofAnswer("<m:ResponseMessage ResponseClass=\"Error\"><m:MessageText>No mailbox address.</m:MessageText><m:ResponseCode>ErrorMissingEmailAddress</m:ResponseCode></m:ResponseMessage>");
            }

            XmlElement oof;

            if (!oofSettings.TryGetValue(address.InnerText.ToLowerInvariant(), out oof))
            {
                oof = Parse("<OutOfOffice><State>Disabled</State><ExternalAudience>None</ExternalAudience></OutOfOffice>").DocumentElement;
            }

            XmlNode audience = oof.SelectSingleNode("ExternalAudience");
            return OofAnswer("<m:ResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode>" + WriteOof(oof) +
                "<m:ExternalAudience>" + SecurityElement(audience == null ? "None" : audience.InnerText) + "</m:ExternalAudience></m:ResponseMessage>");
        }

        private static string SetUserOofSettings(XmlElement operation)
        {
            XmlElement oof = (XmlElement)operation.SelectSingleNode("OutOfOffice");
            XmlNode address = operation.SelectSingleNode("EmailAddress");

            if (oof == null || address == null)
            {
                return Flat("SetUserOofSettings", "Error", "<m:MessageText>No mailbox address or settings.</m:MessageText><m:ResponseCode>ErrorMissingEmailAddress</m:ResponseCode>");
            }

            oofSettings[address.InnerText.ToLowerInvariant()] = oof;
            return Flat("SetUserOofSettings", "Success", "<m:ResponseCode>NoError</m:ResponseCode>");
        }

        // The settings as the client wrote them, in the types namespace, except the replies: the
        // client reads a reply's language on the element in the types namespace and its text (T)
        // inside the element of the same name in the httpmail namespace, where it also ends.
        private static string WriteOof(XmlElement oof)
        {
            StringBuilder xml = new StringBuilder("<t:OutOfOffice>");

            foreach (XmlElement field in Elements(oof))
            {
                if (field.LocalName == "InternalReply" || field.LocalName == "ExternalReply")
                {
                    string lang = field.GetAttribute("xml:lang");
                    xml.Append("<t:" + field.LocalName + (lang.Length > 0 ? " xml:lang=\"" + SecurityElement(lang) + "\"" : "") + "><a:" + field.LocalName + "><a:T>" +
                        SecurityElement(field.InnerText) + "</a:T></a:" + field.LocalName + "></t:" + field.LocalName + ">");
                }
                else
                {
                    xml.Append(Prefixed(field));
                }
            }

            return xml.Append("</t:OutOfOffice>").ToString();
        }

        private static string OofAnswer(string message)
        {
            return Envelope("<m:GetMailTipsResponse xmlns:m=\"" + Messages + "\" xmlns:t=\"" + Types + "\" xmlns:a=\"" + Httpmail + "\">" + message + "</m:GetMailTipsResponse>");
        }

        // An answer whose outer element carries the response class and code, as the client's
        // SubscribeResponse and ParseResponses read them.
        private static string Flat(string operation, string responseClass, string content)
        {
            return Envelope("<m:" + operation + "Response ResponseClass=\"" + responseClass + "\" xmlns:m=\"" + Messages + "\" xmlns:t=\"" + Types + "\">" + content + "</m:" + operation + "Response>");
        }

        // A pull, push or streaming subscription on its folders (or all folders), whatever its
        // event types; pull and push start from the watermark they name, or from now. Push
        // notifications are not sent (the stand-in calls no client back).
        private static string Subscribe(XmlElement operation)
        {
            XmlElement request = FirstElement(operation);

            if (request == null || Array.IndexOf(new[] { "PullSubscriptionRequest", "PushSubscriptionRequest", "StreamingSubscriptionRequest" }, request.LocalName) < 0)
            {
                throw new InvalidOperationException("The request failed schema validation: Subscribe holds no subscription request.");
            }

            List<string> folders = null;

            if (request.GetAttribute("SubscribeToAllFolders") != "true")
            {
                folders = new List<string>();

                foreach (XmlElement id in Elements(request.SelectSingleNode("FolderIds")))
                {
                    folders.Add(id.GetAttribute("Id"));
                }
            }

            XmlNode watermark = request.SelectSingleNode("Watermark");

            if (watermark != null && !watermarks.ContainsKey(watermark.InnerText))
            {
                return Flat("Subscribe", "Error", "<m:MessageText>The watermark is not valid.</m:MessageText><m:ResponseCode>ErrorInvalidWatermark</m:ResponseCode>");
            }

            string subscriptionId = "sub" + (++subscriptionCount);
            subscriptions[subscriptionId] = folders;
            string start = request.LocalName == "StreamingSubscriptionRequest" ? "" : "<m:Watermark>" + (watermark != null ? watermark.InnerText : Watermark()) + "</m:Watermark>";
            return Flat("Subscribe", "Success", "<m:ResponseCode>NoError</m:ResponseCode><m:SubscriptionId>" + subscriptionId + "</m:SubscriptionId>" + start);
        }

        private static string Unsubscribe(XmlElement operation)
        {
            XmlNode id = operation.SelectSingleNode("SubscriptionId");

            if (id == null || !subscriptions.Remove(id.InnerText))
            {
                return Flat("Unsubscribe", "Error", "<m:MessageText>The subscription was not found.</m:MessageText><m:ResponseCode>ErrorSubscriptionNotFound</m:ResponseCode>");
            }

            return Flat("Unsubscribe", "Success", "<m:ResponseCode>NoError</m:ResponseCode>");
        }

        // A new watermark names the mailbox as it is now.
        private static string Watermark()
        {
            Dictionary<string, KeyValuePair<string, int>> state = new Dictionary<string, KeyValuePair<string, int>>();

            foreach (StoredItem item in mailbox.Items)
            {
                state[item.Id] = new KeyValuePair<string, int>(item.Folder, item.Version);
            }

            string watermark = "w" + (watermarks.Count + 1);
            watermarks[watermark] = state;
            return watermark;
        }

        // The client's GetEvents sends GetStreamingEvents with one SubscriptionId and a Watermark.
        // The events since that watermark come from the mailbox then and now; each carries the new
        // watermark. The answer has a GetEvents reply's layout (the request's SubscriptionId and Watermark are GetEvents's):
        // GetEventsResponseMessage, its Notification in the messages namespace, the notification's fields and events in types.
        private static string GetEvents(XmlElement operation)
        {
            XmlNode id = operation.SelectSingleNode("SubscriptionId");
            XmlNode since = operation.SelectSingleNode("Watermark");
            List<string> folders;
            Dictionary<string, KeyValuePair<string, int>> before;

            if (id == null || since == null)
            {
                throw new InvalidOperationException("Streaming events are not supported by the stand-in.");
            }

            if (!subscriptions.TryGetValue(id.InnerText, out folders) || !watermarks.TryGetValue(since.InnerText, out before))
            {
                string code = subscriptions.ContainsKey(id.InnerText) ? "ErrorInvalidWatermark" : "ErrorSubscriptionNotFound";
                return EventsAnswer("<m:GetEventsResponseMessage ResponseClass=\"Error\"><m:MessageText>" + code + "</m:MessageText><m:ResponseCode>" + code + "</m:ResponseCode></m:GetEventsResponseMessage>");
            }

            string watermark = Watermark();
            StringBuilder events = new StringBuilder();
            Predicate<string> watched = folder => folders == null || folders.Contains(folder);

            foreach (StoredItem item in mailbox.Items)
            {
                KeyValuePair<string, int> old;

                if (!before.TryGetValue(item.Id, out old))
                {
                    if (watched(item.Folder))
                    {
                        events.Append(CreatedEvent(item, watermark));

                        if (item.Folder == "inbox" && item.Element.LocalName == "Message")
                        {
                            events.Append(Event("NewMailEvent", watermark, item.Id, item.Folder, null));
                        }
                    }
                }
                else if (old.Key != item.Folder && (watched(item.Folder) || watched(old.Key)))
                {
                    events.Append(Event("MovedEvent", watermark, item.Id, item.Folder, old.Key));
                }
                else if (old.Key == item.Folder && old.Value != item.Version && watched(item.Folder))
                {
                    events.Append(Event("ModifiedEvent", watermark, item.Id, item.Folder, null));
                }
            }

            foreach (KeyValuePair<string, KeyValuePair<string, int>> old in before)
            {
                if (mailbox.Find(old.Key) == null && watched(old.Value.Key))
                {
                    events.Append(Event("DeletedEvent", watermark, old.Key, old.Value.Key, null));
                }
            }

            return EventsAnswer("<m:GetEventsResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:Notification><t:SubscriptionId>" + id.InnerText +
                "</t:SubscriptionId><t:PreviousWatermark>" + since.InnerText + "</t:PreviousWatermark><t:MoreEvents>false</t:MoreEvents>" + events + "</m:Notification></m:GetEventsResponseMessage>");
        }

        private static string EventsAnswer(string notification)
        {
            return Envelope("<m:GetEventsResponse xmlns:m=\"" + Messages + "\" xmlns:t=\"" + Types + "\" xmlns:h=\"" + ch.hgy(27390) + "\"><m:ResponseMessages>" + notification + "</m:ResponseMessages></m:GetEventsResponse>");
        }

        // An event and its fields are in the types namespace.
        private static string Event(string kind, string watermark, string itemId, string folder, string oldFolder)
        {
            string fields = "<t:Watermark>" + watermark + "</t:Watermark><t:TimeStamp>" + DateTime.UtcNow.ToString("s") + "Z</t:TimeStamp><t:ItemId Id=\"" + itemId + "\" ChangeKey=\"0\"/>" +
                "<t:ParentFolderId Id=\"" + folder + "\" ChangeKey=\"1\"/>" + (oldFolder == null ? "" : "<t:OldItemId Id=\"" + itemId + "\" ChangeKey=\"0\"/><t:OldParentFolderId Id=\"" + oldFolder + "\" ChangeKey=\"1\"/>");
            return "<t:" + kind + ">" + fields + "</t:" + kind + ">";
        }

        // CreatedEvent.cs reads its fields and its end under hidden-string names and namespace, so
        // they are taken from the same string table stand-in, inside the schema's CreatedEvent. The parent folder is left out: the
        // client's folder id reader would look for its end in the types namespace and never stop.
        private static string CreatedEvent(StoredItem item, string watermark)
        {
            string end = ch.hgy(4757);
            string fields = "<h:" + ch.hgy(4365) + ">" + watermark + "</h:" + ch.hgy(4365) + "><h:" + ch.hgy(4855) + ">" + DateTime.UtcNow.ToString("s") + "Z</h:" + ch.hgy(4855) + ">" +
                "<h:" + ch.hgy(27833) + " Id=\"" + item.Id + "\" ChangeKey=\"" + item.Version + "\"/>";
            return "<t:CreatedEvent><h:" + end + ">" + fields + "</h:" + end + "></t:CreatedEvent>";
        }
    }
}
