// Stand-in for an Exchange server's web services (part of stubs/ExchangeServer): the MAPI properties a GetItem
// asks for by property tag or by property set and id/name (as the client's .msg export does), the item's
// conversation, and GetConversationItems (the items of a conversation, one node each).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ExchangeServer
{
    internal static partial class Program
    {
        private static readonly string[] uriAttributes = { "PropertyTag", "DistinguishedPropertySetId", "PropertySetId", "PropertyId", "PropertyName", "PropertyType" };
        private static readonly Dictionary<string, string> conversations = new Dictionary<string, string>();

        // Adds to a GetItem answer what a server keeps beside the fields the client sent: the
        // conversation id and each requested extended property the item has (stored by the client,
        // or one of the standard MAPI properties derived from the item's fields).
        private static string WithServerProperties(string answer, XmlElement operation, StoredItem item)
        {
            StringBuilder xml = new StringBuilder("<t:ConversationId Id=\"" + ConversationOf(item) + "\"/>");

            foreach (XmlElement uri in operation.SelectNodes("ItemShape/AdditionalProperties/ExtendedFieldURI"))
            {
                XmlElement stored = null;

                foreach (XmlElement property in item.Element.SelectNodes("ExtendedProperty"))
                {
                    XmlElement storedUri = (XmlElement)property.SelectSingleNode("ExtendedFieldURI");
                    stored = storedUri != null && UriKey(storedUri) == UriKey(uri) ? property : stored;
                }

                string value = stored != null || uri.GetAttribute("PropertyTag") == "" ? null : MapiValue(Convert.ToInt32(uri.GetAttribute("PropertyTag"), 16), item);

                if (stored != null)
                {
                    xml.Append(Prefixed(stored));
                }
                else if (value != null)
                {
                    xml.Append("<t:ExtendedProperty>" + Prefixed(uri) + "<t:Value>" + SecurityElement(value) + "</t:Value></t:ExtendedProperty>");
                }
            }

            int end = answer.LastIndexOf("</t:" + item.Element.LocalName + ">");
            return answer.Insert(end, xml.ToString());
        }

        private static string UriKey(XmlElement uri)
        {
            StringBuilder key = new StringBuilder();

            foreach (string name in uriAttributes)
            {
                string value = uri.GetAttribute(name);
                key.Append(name == "PropertyTag" && value != "" ? Convert.ToInt32(value, 16).ToString() : value).Append('|');
            }

            return key.ToString();
        }

        // The standard properties the stand-in can derive from what it keeps of an item.
        private static string MapiValue(int tag, StoredItem item)
        {
            XmlElement element = item.Element;
            string body = Text(element, "Body");
            bool html = body != null && ((XmlElement)element.SelectSingleNode("Body")).GetAttribute("BodyType") == "HTML";

            switch (tag)
            {
                case 0x001A: return Text(element, "ItemClass") ?? (element.LocalName == "CalendarItem" ? "IPM.Appointment" : element.LocalName == "Contact" ? "IPM.Contact" : element.LocalName == "Task" ? "IPM.Task" : "IPM.Note");
                case 0x0037: case 0x0070: case 0x0E1D: return Text(element, "Subject");
                case 0x1000: return html ? null : body;
                case 0x1013: return html ? Convert.ToBase64String(Encoding.UTF8.GetBytes(body)) : null;
                case 0x0E04: return Names(element, "ToRecipients");
                case 0x0E03: return Names(element, "CcRecipients");
                case 0x0E02: return Names(element, "BccRecipients");
                case 0x0E1B: return element.SelectSingleNode("Attachments/*") != null ? "true" : "false";
                case 0x3007: return item.Created.ToString("yyyy-MM-ddTHH:mm:ssZ");
                case 0x0C1A: return Text(element, "From/Mailbox/Name");
                case 0x0C1F: return Text(element, "From/Mailbox/EmailAddress");
                case 0x1035: return Text(element, "InternetMessageId");
                default: return null;
            }
        }

        private static string Text(XmlElement element, string path)
        {
            XmlNode node = element.SelectSingleNode(path);
            return node == null ? null : node.InnerText;
        }

        private static string Names(XmlElement element, string recipients)
        {
            List<string> names = new List<string>();

            foreach (XmlElement mailbox in element.SelectNodes(recipients + "/Mailbox"))
            {
                names.Add(Text(mailbox, "Name") ?? Text(mailbox, "EmailAddress"));
            }

            return names.Count == 0 ? null : string.Join("; ", names);
        }

        // Items belong to the conversation of their topic: the subject without reply and forward prefixes.
        private static string ConversationOf(StoredItem item)
        {
            string topic = Regex.Replace(Text(item.Element, "Subject") ?? "", @"^((RE|FW|FWD):\s*)+", "", RegexOptions.IgnoreCase);
            string id;

            if (!conversations.TryGetValue(topic, out id))
            {
                conversations[topic] = id = "conv" + (conversations.Count + 1);
            }

            return id;
        }

        // One response per requested conversation, in the form the client reads, with one node per
        // item of the conversation outside the folders to ignore.
        private static string GetConversationItems(XmlElement operation)
        {
            List<string> ignored = new List<string>();
            StringBuilder responses = new StringBuilder();

            foreach (XmlElement folder in operation.SelectNodes("FoldersToIgnore/*"))
            {
                ignored.Add(folder.GetAttribute("Id"));
            }

            foreach (XmlElement request in operation.SelectNodes("ConversationRequests/Conversations"))
            {
                XmlElement id = (XmlElement)request.SelectSingleNode("ConversationId");
                StringBuilder nodes = new StringBuilder();

                foreach (StoredItem item in mailbox.Items.FindAll(i => id != null && ConversationOf(i) == id.GetAttribute("Id") && !ignored.Contains(i.Folder)))
                {
                    nodes.Append("<t:ConversationNode><t:Items>" + Write(item, true) + "</t:Items></t:ConversationNode>");
                }

                responses.Append("<m:ConversationItemResponse ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:Conversations>" + (id == null ? "" : Prefixed(id)) +
                    "<t:ConversationNodes>" + nodes + "</t:ConversationNodes></m:Conversations></m:ConversationItemResponse>");
            }

            return Response("GetConversationItems", responses.ToString());
        }
    }
}
