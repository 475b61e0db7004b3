/*
 * Pairs a mailbox with the location to search in it, defaulting to MailboxSearchLocation.All. It
 * is read from a MailboxSearchScope element through the internal reader constructor and written
 * back with ToXml, which MailboxQuery calls for each scope in its list.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    public class MailboxSearchScope
    {
        private string mailbox;
        private MailboxSearchLocation searchScope = MailboxSearchLocation.All;

        public MailboxSearchScope()
        {
        }

        public MailboxSearchScope(string mailbox)
        {
            this.mailbox = mailbox;
        }

        public MailboxSearchScope(string mailbox, MailboxSearchLocation searchScope)
        {
            this.mailbox = mailbox;
            this.searchScope = searchScope;
        }

        internal MailboxSearchScope(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the MailboxSearchScope start tag and stops on its end tag, or at
        /// once if the element is self-closing, leaving the next Read to the caller's loop.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            do
            {
                if (reader.IsStartElement("Mailbox", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    mailbox = reader.ReadString();
                }
                else if (reader.IsStartElement("SearchScope", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    string value = reader.ReadString();
                    // Empty SearchScope text keeps the current value, which is All unless an
                    // earlier element set it, rather than passing an empty string to the
                    // converter.
                    if (value != null && value.Length > 0)
                    {
                        searchScope = TypeConverter.StringToMailboxSearchLocation(value);
                    }
                }

                if (reader.LocalName == "MailboxSearchScope" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
            while (true);
        }

        /// <summary>
        /// A null mailbox omits t:Mailbox, while t:SearchScope is always written, so an unset scope
        /// still sends the converter's text for All; e.g. mailbox "x" gives
        /// &lt;t:MailboxSearchScope&gt;&lt;t:Mailbox&gt;x&lt;/t:Mailbox&gt;&lt;t:SearchScope&gt;…&lt;/t:SearchScope&gt;&lt;/t:MailboxSearchScope&gt;.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:MailboxSearchScope>";

            if (mailbox != null)
            {
                xml += "<t:Mailbox>" + Framework.ConvertToXmlString(mailbox) + "</t:Mailbox>";
            }

            xml += "<t:SearchScope>" + TypeConverter.MailboxSearchLocationToString(searchScope) + "</t:SearchScope>";

            xml += "</t:MailboxSearchScope>";

            return xml;
        }

        public string Mailbox
        {
            get
            {
                return mailbox;
            }
            set
            {
                mailbox = value;
            }
        }

        public MailboxSearchLocation SearchScope
        {
            get
            {
                return searchScope;
            }
            set
            {
                searchScope = value;
            }
        }
    }
}
